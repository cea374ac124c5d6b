/*
 * Tests whether a point is in the crystal or in the aluminum layer above it, and moves photon
 * batches across the plane y = Cell1_Relative_Crystal_y_top where the two meet; both are cylinders
 * around the y axis sharing Cell1_Crystal_RadiusSquared. A batch is a jagged array of rows: 0 to 2
 * position, 3 to 5 direction, 6 energy, 7 index, and in the PD methods a row 8. Each collector
 * keeps photons heading toward the other cell whose line meets the plane inside the radius,
 * returns them on the plane in the same layout, and sets a MyVariables flag if it keeps any.
 */
using System.Collections.Generic;


namespace PELLARIA
{
    /// <summary>
    /// Holds no state of its own: cell bounds, the radius and the isNotEmpty flags are static
    /// members of MyVariables, so the bounds must be set before any call and the flags are visible
    /// to any code that reads MyVariables.
    /// </summary>
    internal class MyWalkGeometryCrossing
    {

        #region // 1 GEOMETRY !!!!!! ALWAYS 1 INCLuDED BECAUSE WE ARE WALKING FROM CRYSTAL BACK !!! ALL CASES ARE PIECES IN WHOLE
        /*
         * (1) //cell 1 - coaxial crystal, z <= 0, r <= crystalRadius
         * -------------------------------------
         * (1.1) // surface E = cell1 top surface MyCell1_Relative_y_top 
         * -------------------------------------
         * (1.2) // surface D = cell1 ExternalSurface MyCell1_Relative_z_front_coax_outer, MyCell1_Relative_r_coax_outer 
         * -------------------------------------
         * (1.3) // surface F = cell2 FrontCylinder = same radius as the the cell1 external surface
         * -------------------------------------
         * (2) //cell 2 - cylinder on top of cell 1 - r < crystalRadius, MyCell2_Relative_x_left, MyCell2_Relative_x_middle_to, MyCell2_Relative_x_right,  (analytic) - removed too!
         * MyCell2_Relative_z_cyl_top, MyCell2_Relative_z_cyl_middle_from, MyCell2_Relative_z_cyl_middle, (analytic) - removed too!
         * MyCell2_Relative_z_cyl_middle_to, MyCell2_Relative_z_cyl_front, MyCell2_Relative_z_cyl_bottom
         * -------------------------------------
         * (2.1) // surface I = on top of cyl_top
         * -------------------------------------
         * (2.2) // surface J = front side = cell1 FrontCylinder
         * -------------------------------------
         * (2.3) // surface K = facet on the bottom
         * -------------------------------------
         * (2.4) // surface L = side plain 
         * -------------------------------------
         * (2.5) // surface M = side SmallCurve (0.02cm)
         * -------------------------------------
         * (2.6) // surface N = side BigCurve   (0.5cm)
         * -------------------------------------
         */
        #endregion

        public static bool IsItIn_Cell1_Crystal(double x, double y, double z)
        {
            var isHit = false;

            // Bottom inclusive, top exclusive, radial test strict: a point on the side wall or
            // exactly on the top plane is outside the crystal.
            if ((y >= MyVariables.Cell1_Relative_Crystal_y_bottom && y < MyVariables.Cell1_Relative_Crystal_y_top) &&
                x * x + z * z < MyVariables.Cell1_Crystal_RadiusSquared)
            {
                isHit = true;
            }

            return isHit;
        }

        public static bool IsItIn_Cell2_TopAluminum(double x, double y, double z)
        {
            var isHit = false;

            // The lower bound is the crystal's top, taken inclusive, so a point exactly on the
            // shared plane belongs to this cell and never to both.
            if (y < MyVariables.Cell2_Relative_TopAl_y_top && y >= MyVariables.Cell1_Relative_Crystal_y_top &&
                x * x + z * z < MyVariables.Cell1_Crystal_RadiusSquared)
            {
                isHit = true;
            }

            return isHit;
        }

        /// <summary>
        /// Handles photons moving from the aluminum layer down into the crystal: keeps those with
        /// row 4 below zero whose line meets the crystal's top plane inside the radius.
        /// </summary>
        public static double[][] H_CollectThoseThat_Did_PassSurfaceE_FromCell2(double[][] xyz012_omegaxyz345_a6_index7)
        {
            // Eight output rows match the eight input rows; each list below gains exactly one
            // entry per kept photon, so all rows stay aligned by position.
            double[][] GeneratedToCell1 = new double[8][];
            List<double> Cell1_xList = new List<double>();
            List<double> Cell1_yList = new List<double>();
            List<double> Cell1_zList = new List<double>();
            List<double> Cell1_vec_xList = new List<double>();
            List<double> Cell1_vec_yList = new List<double>();
            List<double> Cell1_vec_zList = new List<double>();
            List<double> Cell1_MCList = new List<double>();
            List<double> Cell1_iList = new List<double>();
            // The count comes from row 0; every other row must be at least that long or indexing
            // fails.
            for (int i = 0; i < xyz012_omegaxyz345_a6_index7[0].Length; i++)
            {
                // Strict, so horizontal and upward photons are dropped and the division below
                // never has a zero divisor.
                if (
                        xyz012_omegaxyz345_a6_index7[4][i] //red dashed line in skecth, c_y, from X222 that passed CompleteFullEff
                     < 0)
                {
                    // m is the step along the direction that brings y onto the plane, since y +
                    // m·cy = y_top; it is positive only for photons starting above the plane, and
                    // it is a path length when the direction is a unit vector. Example with the
                    // plane at y = 1: from (0.1, 3, 0) along (0.6, -0.8, 0), m = -2 / -0.8 = 2.5
                    // and the hit is x = 0.6·2.5 + 0.1 = 1.6, z = 0.
                    double m
                    = (
                     MyVariables.Cell1_Relative_Crystal_y_top //red dashed line in skecth, from X222 that passed CompleteFullEff
                     - xyz012_omegaxyz345_a6_index7[1][i] //red dashed line in skecth, from X222
                       ) / xyz012_omegaxyz345_a6_index7[4][i]; // red dashed line in skecth, c_y,
                                                               /* distance to the plane = m can be accessed this way by physic property:
                                                                * m => y = m * cvy + y
                                                                */
                    double hit_x = xyz012_omegaxyz345_a6_index7[3][i] * m + xyz012_omegaxyz345_a6_index7[0][i];
                    double hit_z = xyz012_omegaxyz345_a6_index7[5][i] * m + xyz012_omegaxyz345_a6_index7[2][i];
                    // Same strict squared-radius test as IsItIn_Cell1_Crystal, so a hit exactly on
                    // the rim is dropped; the example's hit at x = 1.6 needs a squared radius
                    // above 2.56.
                    if (hit_x * hit_x + hit_z * hit_z < MyVariables.Cell1_Crystal_RadiusSquared)// crystal >
                    {
                        Cell1_xList.Add(hit_x);
                        // y is set to the plane height directly instead of y + m·cy, so rounding
                        // cannot leave the hit slightly off the plane.
                        Cell1_yList.Add(MyVariables.Cell1_Relative_Crystal_y_top);
                        Cell1_zList.Add(hit_z);
                        // Direction, energy value and index pass through unchanged; only the
                        // position is moved.
                        Cell1_vec_xList.Add(xyz012_omegaxyz345_a6_index7[3][i]);
                        Cell1_vec_yList.Add(xyz012_omegaxyz345_a6_index7[4][i]);
                        Cell1_vec_zList.Add(xyz012_omegaxyz345_a6_index7[5][i]);
                        Cell1_MCList.Add(xyz012_omegaxyz345_a6_index7[6][i]);
                        Cell1_iList.Add(xyz012_omegaxyz345_a6_index7[7][i]);
                        /// informational
                        if (!MyVariables.isNotEmpty_Cell1)
                        {
                            // This method only sets the flag and never clears it, so one kept
                            // photon leaves it true after the call.
                            MyVariables.isNotEmpty_Cell1 = true;
                        }
                    }
                }
            }

            // Lists that kept nothing become empty arrays, not null, so callers can read Length on
            // every row.
            GeneratedToCell1[0] = Cell1_xList.ToArray();
            GeneratedToCell1[1] = Cell1_yList.ToArray();
            GeneratedToCell1[2] = Cell1_zList.ToArray();
            GeneratedToCell1[3] = Cell1_vec_xList.ToArray();
            GeneratedToCell1[4] = Cell1_vec_yList.ToArray();
            GeneratedToCell1[5] = Cell1_vec_zList.ToArray();
            GeneratedToCell1[6] = Cell1_MCList.ToArray();
            GeneratedToCell1[7] = Cell1_iList.ToArray();

            return GeneratedToCell1;
        }
        /// <summary>
        /// Upward counterpart of the method above, for photons leaving the crystal into the
        /// aluminum layer: same plane, radius test and layout, but it keeps row 4 above zero and
        /// sets isNotEmpty_Cell2.
        /// </summary>
        public static double[][] H_CollectThoseThat_Did_PassSurfaceE_FromCell1(double[][] xyz012_omegaxyz345_a6_index7)
        {
            double[][] GeneratedToCell2 = new double[8][];
            List<double> Cell2_xList = new List<double>();
            List<double> Cell2_yList = new List<double>();
            List<double> Cell2_zList = new List<double>();
            List<double> Cell2_vec_xList = new List<double>();
            List<double> Cell2_vec_yList = new List<double>();
            List<double> Cell2_vec_zList = new List<double>();
            List<double> Cell2_MCList = new List<double>();
            List<double> Cell2_iList = new List<double>();
            for (int i = 0; i < xyz012_omegaxyz345_a6_index7[0].Length; i++)
            {
                // Strictly positive, so a photon with cy of zero is dropped here and by the method
                // above, and no photon passes both tests.
                if (
                        xyz012_omegaxyz345_a6_index7[4][i] //red dashed line in skecth, c_y, from X222 that passed CompleteFullEff
                          > 0)
                {
                    // Here m is positive for a photon below the plane: with the plane at y = 0, a
                    // start at y = -1 and cy = 0.5 give m = 2.
                    double m
                        = (
                        MyVariables.Cell1_Relative_Crystal_y_top //red dashed line in skecth, from X222 that passed CompleteFullEff
                        - xyz012_omegaxyz345_a6_index7[1][i] //red dashed line in skecth, from X222
                          ) / xyz012_omegaxyz345_a6_index7[4][i]; // red dashed line in skecth, c_y,
                                                                  /* distance to the plane = m can be accessed this way by physic property:
                                                                   * m => y = m * cvy + y
                                                                   */
                    double hit_x = xyz012_omegaxyz345_a6_index7[3][i] * m + xyz012_omegaxyz345_a6_index7[0][i];
                    double hit_z = xyz012_omegaxyz345_a6_index7[5][i] * m + xyz012_omegaxyz345_a6_index7[2][i];
                    // The aluminum layer shares the crystal's radius, so the same squared-radius
                    // test decides entry.
                    if (hit_x * hit_x + hit_z * hit_z < MyVariables.Cell1_Crystal_RadiusSquared)// crystal >
                    {
                        Cell2_xList.Add(hit_x);
                        // The stored y is the shared plane itself, which IsItIn_Cell2_TopAluminum
                        // counts as inside cell 2 because its lower bound is inclusive.
                        Cell2_yList.Add(MyVariables.Cell1_Relative_Crystal_y_top);
                        Cell2_zList.Add(hit_z);
                        Cell2_vec_xList.Add(xyz012_omegaxyz345_a6_index7[3][i]);
                        Cell2_vec_yList.Add(xyz012_omegaxyz345_a6_index7[4][i]);
                        Cell2_vec_zList.Add(xyz012_omegaxyz345_a6_index7[5][i]);
                        Cell2_MCList.Add(xyz012_omegaxyz345_a6_index7[6][i]);
                        Cell2_iList.Add(xyz012_omegaxyz345_a6_index7[7][i]);
                        /// informational
                        if (!MyVariables.isNotEmpty_Cell2)
                        {
                            // Set only, never cleared here, like isNotEmpty_Cell1 in the method
                            // above.
                            MyVariables.isNotEmpty_Cell2 = true;
                        }
                    }
                }
            }

            GeneratedToCell2[0] = Cell2_xList.ToArray();
            GeneratedToCell2[1] = Cell2_yList.ToArray();
            GeneratedToCell2[2] = Cell2_zList.ToArray();
            GeneratedToCell2[3] = Cell2_vec_xList.ToArray();
            GeneratedToCell2[4] = Cell2_vec_yList.ToArray();
            GeneratedToCell2[5] = Cell2_vec_zList.ToArray();
            GeneratedToCell2[6] = Cell2_MCList.ToArray();
            GeneratedToCell2[7] = Cell2_iList.ToArray();

            return GeneratedToCell2;
        }

        /// <summary>
        /// Downward crossing like H_CollectThoseThat_Did_PassSurfaceE_FromCell2, for batches with a
        /// ninth row; the plane step, radius test and isNotEmpty_Cell1 flag are the same.
        /// </summary>
        public static double[][] PD_CollectThoseThat_Did_PassSurfaceE_FromCell2(double[][] xyz012_omegaxyz345_a6_index7_type8)
        {
            // Nine rows: the eight of the H methods plus row 8, which is copied through for each
            // kept photon.
            double[][] GeneratedToCell1 = new double[9][];
            List<double> Cell1_xList = new List<double>();
            List<double> Cell1_yList = new List<double>();
            List<double> Cell1_zList = new List<double>();
            List<double> Cell1_vec_xList = new List<double>();
            List<double> Cell1_vec_yList = new List<double>();
            List<double> Cell1_vec_zList = new List<double>();
            List<double> Cell1_MCList = new List<double>();
            List<double> Cell1_iList = new List<double>();
            List<double> Cell1_tList = new List<double>();
            for (int i = 0; i < xyz012_omegaxyz345_a6_index7_type8[0].Length; i++)
            {
                // Photons not moving down are left out of the result entirely; nothing here
                // returns them to the caller.
                if (xyz012_omegaxyz345_a6_index7_type8[4][i] < 0)
                {
                    // Same step as in the H method: y + m·cy lands on
                    // Cell1_Relative_Crystal_y_top.
                    double m
                        = (
                        MyVariables.Cell1_Relative_Crystal_y_top
                        - xyz012_omegaxyz345_a6_index7_type8[1][i]
                          ) / xyz012_omegaxyz345_a6_index7_type8[4][i];
                    double hit_x = xyz012_omegaxyz345_a6_index7_type8[3][i] * m + xyz012_omegaxyz345_a6_index7_type8[0][i];
                    double hit_z = xyz012_omegaxyz345_a6_index7_type8[5][i] * m + xyz012_omegaxyz345_a6_index7_type8[2][i];
                    if (hit_x * hit_x + hit_z * hit_z < MyVariables.Cell1_Crystal_RadiusSquared)// crystal >
                    {
                        Cell1_xList.Add(hit_x);
                        Cell1_yList.Add(MyVariables.Cell1_Relative_Crystal_y_top);
                        Cell1_zList.Add(hit_z);
                        Cell1_vec_xList.Add(xyz012_omegaxyz345_a6_index7_type8[3][i]);
                        Cell1_vec_yList.Add(xyz012_omegaxyz345_a6_index7_type8[4][i]);
                        Cell1_vec_zList.Add(xyz012_omegaxyz345_a6_index7_type8[5][i]);
                        Cell1_MCList.Add(xyz012_omegaxyz345_a6_index7_type8[6][i]);
                        Cell1_iList.Add(xyz012_omegaxyz345_a6_index7_type8[7][i]);
                        // Row 8 is appended in the same step as rows 0 to 7, keeping all nine rows
                        // the same length.
                        Cell1_tList.Add(xyz012_omegaxyz345_a6_index7_type8[8][i]);
                        /// informational
                        if (!MyVariables.isNotEmpty_Cell1)
                        {
                            MyVariables.isNotEmpty_Cell1 = true;
                        }
                    }
                }
            }

            GeneratedToCell1[0] = Cell1_xList.ToArray();
            GeneratedToCell1[1] = Cell1_yList.ToArray();
            GeneratedToCell1[2] = Cell1_zList.ToArray();
            GeneratedToCell1[3] = Cell1_vec_xList.ToArray();
            GeneratedToCell1[4] = Cell1_vec_yList.ToArray();
            GeneratedToCell1[5] = Cell1_vec_zList.ToArray();
            GeneratedToCell1[6] = Cell1_MCList.ToArray();
            GeneratedToCell1[7] = Cell1_iList.ToArray();
            GeneratedToCell1[8] = Cell1_tList.ToArray();

            return GeneratedToCell1;
        }

        /// <summary>
        /// Upward crossing for nine-row batches, matching
        /// H_CollectThoseThat_Did_PassSurfaceE_FromCell1 plus row 8; kept photons set
        /// isNotEmpty_Cell2.
        /// </summary>
        public static double[][] PD_CollectThoseThat_Did_PassSurfaceE_FromCell1(double[][] xyz012_omegaxyz345_a6_index7_type8)
        {
            double[][] GeneratedToCell2 = new double[9][];
            List<double> Cell2_xList = new List<double>();
            List<double> Cell2_yList = new List<double>();
            List<double> Cell2_zList = new List<double>();
            List<double> Cell2_vec_xList = new List<double>();
            List<double> Cell2_vec_yList = new List<double>();
            List<double> Cell2_vec_zList = new List<double>();
            List<double> Cell2_MCList = new List<double>();
            List<double> Cell2_iList = new List<double>();
            List<double> Cell2_tList = new List<double>();
            for (int i = 0; i < xyz012_omegaxyz345_a6_index7_type8[0].Length; i++)
            {
                // Strictly positive, so this and the downward PD method never both keep the same
                // photon.
                if (xyz012_omegaxyz345_a6_index7_type8[4][i] > 0)
                {
                    double m
                        = (
                        MyVariables.Cell1_Relative_Crystal_y_top
                        - xyz012_omegaxyz345_a6_index7_type8[1][i]
                          ) / xyz012_omegaxyz345_a6_index7_type8[4][i];
                    // With the plane above the start and cy > 0, m > 0; e.g. a gap of 0.4 with cy
                    // = 0.8 gives m = 0.5, so x moves by 0.5·cx.
                    double hit_x = xyz012_omegaxyz345_a6_index7_type8[3][i] * m + xyz012_omegaxyz345_a6_index7_type8[0][i];
                    double hit_z = xyz012_omegaxyz345_a6_index7_type8[5][i] * m + xyz012_omegaxyz345_a6_index7_type8[2][i];
                    if (hit_x * hit_x + hit_z * hit_z < MyVariables.Cell1_Crystal_RadiusSquared)// crystal >
                    {
                        Cell2_xList.Add(hit_x);
                        Cell2_yList.Add(MyVariables.Cell1_Relative_Crystal_y_top);
                        Cell2_zList.Add(hit_z);
                        Cell2_vec_xList.Add(xyz012_omegaxyz345_a6_index7_type8[3][i]);
                        Cell2_vec_yList.Add(xyz012_omegaxyz345_a6_index7_type8[4][i]);
                        Cell2_vec_zList.Add(xyz012_omegaxyz345_a6_index7_type8[5][i]);
                        Cell2_MCList.Add(xyz012_omegaxyz345_a6_index7_type8[6][i]);
                        Cell2_iList.Add(xyz012_omegaxyz345_a6_index7_type8[7][i]);
                        // Row 8 travels with the photon unchanged, like rows 3 to 7.
                        Cell2_tList.Add(xyz012_omegaxyz345_a6_index7_type8[8][i]);
                        /// informational
                        if (!MyVariables.isNotEmpty_Cell2)
                        {
                            MyVariables.isNotEmpty_Cell2 = true;
                        }
                    }
                }
            }

            GeneratedToCell2[0] = Cell2_xList.ToArray();
            GeneratedToCell2[1] = Cell2_yList.ToArray();
            GeneratedToCell2[2] = Cell2_zList.ToArray();
            GeneratedToCell2[3] = Cell2_vec_xList.ToArray();
            GeneratedToCell2[4] = Cell2_vec_yList.ToArray();
            GeneratedToCell2[5] = Cell2_vec_zList.ToArray();
            GeneratedToCell2[6] = Cell2_MCList.ToArray();
            GeneratedToCell2[7] = Cell2_iList.ToArray();
            GeneratedToCell2[8] = Cell2_tList.ToArray();

            return GeneratedToCell2;
        }
    }
}
