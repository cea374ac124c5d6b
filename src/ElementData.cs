using System.Collections.Generic;

namespace PELLARIA
{
    /// <summary>
    /// Photon cross-section tables of the elements of a material, keyed by atomic number.
    /// </summary>
    class ElementData
    {
        public Dictionary<int, PhotonTransportData> ElementPhotonData { get; set; } = new Dictionary<int, PhotonTransportData>();
    }

    /// <summary>
    /// The three tables of one element: 504 incoherent scattering, 522 photoelectric absorption and
    /// 517 pair production.
    /// </summary>
    class PhotonTransportData
    {
        public EnergyMACPair Data504 { get; set; }
        public EnergyMACPair Data522 { get; set; }
        public EnergyMACPair Data517 { get; set; }
    }

    /// <summary>
    /// Energy grid (keV) and the mass attenuation coefficient (cm²/g) at each energy.
    /// </summary>
    class EnergyMACPair
    {
        public double[] Energy { get; set; }
        public double[] MAC { get; set; }
    }
}
