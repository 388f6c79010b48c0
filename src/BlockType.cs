/*
 * Classifies a tile by which of its eight neighbouring cells are filled. Each 8-entry mask uses 0
 * (ignore), 1 (neighbour must be inside the tilemap) or 2 (neighbour must be outside), in the
 * order TopLeft, Top, TopRight, Left, Right, BottomLeft, Bottom, BottomRight; the arrays lay this
 * out as a 3x3 grid with the centre left out. The three Compare overloads take the neighbourhood
 * as an int bitmask, a bool array or a byte array of the same codes, and return true only when no
 * required neighbour contradicts the mask. No state is kept besides the mask arrays.
 */
using UnityEngine;

/// <summary>
/// The mask arrays are public and writable, and every Compare reads the array it is given directly,
/// so changing an element changes every later comparison that uses that mask.
/// </summary>
public static class BlockType
{
    // Public definitions for block type masks

    /// <value>The box mask. One-way platform, used for Side Scroll</value>
    public static byte[] Box				= {   0,2,0,
                                                  2,  2,
                                                  0,2,0 };
    /// <value>The ground mask. Encompasses hills.</value>
    public static byte[] Ground 	        = {   1,  1,  1,
                                                  1,  1,
                                                  1,  1,  1 };

    /// <value>The left wall mask.</value>
    public static byte[] LeftWall  			= {    1,  1, 0,
                                                   1,    2,
                                                   1,  1,  0 };
    /// <value>The right wall mask.</value>
    public static byte[] RightWall  		= {    0,  1,  1,
                                                   2,    1,
                                                   0,  1,  1 };

    /// <value>The floor mask.</value>
    public static byte[] Floor 			= {    0,2,    0,
                                              1,    1,
                                              1,    1,    1 };
    /// <value>The ceiling mask.</value>
    public static byte[] Ceiling 			= {    1,  1,  1,
                                                   1,    1,
                                                   0,2,  0 };

    /// <value>The column mask. No corners, base or capital</value>
    public static byte[] Column 			= {    0,  1,  0,
                                                   2,    2,
                                                   0,  1,  0 };
    /// <value>The column base mask. With floor underneath.</value>
    public static byte[] ColumnBase 		= {    0,  1,  0,
                                                   2,    2,
                                                   0,  2,  0 };
    /// <value>The column capital mask with ceiling above.</value>
    public static byte[] ColumnCapital 	= {    0,  2,  0,
                                                   2,    2,
                                                   0,  1,  0 };

    /// <value>The platform mask.</value>
    public static byte[] Platform 			= {    0,2,  0,
                                                   1,    1,
                                                   0,2,  0 };
    /// <summary>
    /// Left is outer, Right inner, and Top and Bottom outer, so this matches a platform tile with a
    /// neighbour only on its right; PlatformRightEnd swaps the Left and Right codes.
    /// </summary>
    public static byte[] PlatformLeftEnd 	= {    0,  2,  0,
                                                   2,    1,
                                                   0,  2,  0 };
    public static byte[] PlatformRightEnd 	= {    0,  2,  0,
                                                   1,    2,
                                                   0,  2,  0 };


    /// <summary>
    /// Like Ceiling, the ceiling end masks need Bottom outer, but they also need one side outer and
    /// ignore the upper diagonal on that open side.
    /// </summary>
    public static byte[] CeilingLeftEnd     = { 0,   1,1,
                                                2,    1,
                                                0,2,  0 };

    public static byte[] CeilingRightEnd 	= { 1,   1,0,
                                                1,    2,
                                                0,2,  0 };


    public static byte[] FloorLeftEnd 		= { 0,2,  0,
                                                2,    1,
                                                0,1,  1 };

    public static byte[] FloorRightEnd 	    = { 0,2,  0,
                                                1,    2,
                                                1,1,  0 };

    /// <summary>
    /// These four corner masks need every edge neighbour and three diagonals inside, with one
    /// diagonal outside; for GroundTopLeftCorner that is BottomRight, so Ground and these masks can
    /// never both match one neighbourhood.
    /// </summary>
    public static byte[] GroundTopLeftCorner = {1,1,  1,
                                                1,    1,
                                                1,1,  2 };

    public static byte[] GroundTopRightCorner = {1,1, 1,
                                                 1,    1,
                                                 2,1,  1 };

    public static byte[] GroundBottomLeftCorner = {1,1,2,
                                                   1,    1,
                                                   1,1,  1 };

    public static byte[] GroundBottomRightCorner = {2,1,  1,
                                                    1,    1,
                                                    1,1,  1 };

    /// <summary>
    /// The two-corner masks need a fully surrounded tile with two diagonals outside;
    /// GroundLeftCorners, for example, has TopRight and BottomRight outer.
    /// </summary>
    public static byte[] GroundLeftCorners 	= {    1,   1,2,
                                                   1,    1,
                                                   1,1,  2 };

    public static byte[] GroundRightCorners 	= {    2,1,  1,
                                                   1,    1,
                                                   2,1,  1 };

    public static byte[] GroundBottomCorners 	= {    2,1,  2,
                                                   1,    1,
                                                   1,1,  1 };

    public static byte[] GroundTopCorners 	= {    1,1,  1,
                                                   1,    1,
                                                   2,1,2 };

    /// <summary>
    /// The diagonal masks pair opposite corners: GroundRightDiagonal has TopLeft and BottomRight
    /// outer, and GroundLeftDiagonal has TopRight and BottomLeft outer.
    /// </summary>
    public static byte[] GroundRightDiagonal = {2, 1,  1,
                                          1,     1,
                                          1,1,2 };

    public static byte[] GroundLeftDiagonal = {1,1, 2,
                                          1,     1,
                                          2,1,   1 };

    public static byte[] GroundAllButTopRightCorner 	= {    2,1,  2,
                                                   1,    1,
                                                   1,1,  2 };

    public static byte[] GroundAllButTopLeftCorner 	= {    2,1,  2,
                                                   1,    1,
                                                   2,1,  1 };

    public static byte[] GroundAllButBottomLeftCorner	= {    2,1,  1,
                                                   1,    1,
                                                   2,1,  2 };

    public static byte[] GroundAllButBottomRightCorner	= {    1,1,  2,
                                                   1,    1,
                                                   2,1,  2 };

    /// <summary>
    /// All four edge neighbours are inside and all four diagonals outside; each GroundAllBut mask
    /// above sets exactly one of these diagonals to inside instead.
    /// </summary>
    public static byte[] GroundAllCorners 			= {    2,1,  2,
                                                   1,    1,
                                                   2,1,  2 };

    /// <summary>
    /// The wall corner masks keep the wall shape, with one side column inside and the other side
    /// outside with its diagonals ignored, and set one or both diagonals of the inside column to
    /// outer.
    /// </summary>
    public static byte[] BottomLeftWallCorner 		= {    1,1,  0,
                                                   1,    2,
                                                   2,1,  0 };

    public static byte[] TopLeftWallCorner 			= {    2,1,  0,
                                                   1,    2,
                                                   1,1,  0 };

    public static byte[] BottomRightWallCorner		= {    0,1,  1,
                                                   2,    1,
                                                   0,1,  2 };

    public static byte[] TopRightWallCorner 			= {    0,1,  2,
                                                   2,    1,
                                                   0,1,  1 };

    public static byte[] RightWallCorners 			= {    0,1,  2,
                                                   2,    1,
                                                   0,1,  2 };

    public static byte[] LeftWallCorners 			= {    2,1,  0,
                                                   1,    2,
                                                   2,1,  0 };

    /// <summary>
    /// The floor corner masks all need Top outer and ignore both upper diagonals; they differ in
    /// which sides and lower diagonals must be outer.
    /// </summary>
    public static byte[] LeftFloorCorner 			= {    0,2,  0,
                                                   1,    1,
                                                   1,1,  2 };

    public static byte[] RightFloorCorner 			= {    0,2,  0,
                                                   1,    1,
                                                   2,1,  1 };

    public static byte[] LeftFloorEndCorner 		= {    0,2,  0,
                                                   2,    1,
                                                   0,1,  2 };

    public static byte[] RightFloorEndCorner		= {    0,2,  0,
                                                   1,    2,
                                                   2,1,  0 };

    public static byte[] FloorCorners 				= {    0,2,  0,
                                                   1,    1,
                                                   2,1,  2 };


    /// <summary>
    /// This mask and the four after it are the floor corner masks flipped vertically: Bottom is
    /// outer, the lower diagonals are ignored and the top row takes the old bottom row.
    /// </summary>
    public static byte[] LeftCeilingCorner 			= {    1,1,  2,
                                                   1,    1,
                                                   0,2,  0 };

    public static byte[] RightCeilingCorner 			= {    2,1,  1,
                                                   1,    1,
                                                   0,2,  0 };

    public static byte[] CeilingCorners 				= {    2,1,  2,
                                                   1,    1,
                                                   0,2,  0 };


    public static byte[] LeftCeilingEndCorner 		= {    0,1,  2,
                                                   2,    1,
                                                   0,2,  0 };

    public static byte[] RightCeilingEndCorner		= {    2,1, 0,
                                                   1,    2,
                                                   0,2,  0 };

    /// <summary>
    /// The spike masks are written flat in the same eight-slot order and constrain only one
    /// opposite pair. BottomSpikes needs Top outer and Bottom inner, TopSpikes swaps the two, and
    /// LeftSpikes and RightSpikes apply the inner/outer pair to Left and Right.
    /// </summary>
    public static byte[] BottomSpikes = { 0, 2, 0, 0, 0, 0, 1, 0 };
    public static byte[] TopSpikes = { 0, 1, 0, 0, 0, 0, 2, 0 };
    public static byte[] LeftSpikes = { 0, 0, 0, 1, 2, 0, 0, 0 };
    public static byte[] RightSpikes = { 0, 0, 0, 2, 1, 0, 0, 0 };

    // Static compare functions. Parameter bool[] is of size 8.
    // Values:
    // 0  -> Don't care
    // 1  -> Inner (inside the tilemap)
    // 2  -> Outer

    /// <summary>
    /// Compare the specified bit mask with a mask.
    /// </summary>
    /// <returns><c>true</c>, if valueBitmask is equal to the mask, <c>false</c> otherwise.</returns>
    /// <param name="valueBitmask">Value bitmask of size 8.</param>
    /// <param name="mask">Mask of size 8.</param>
    public static bool Compare(int valueBitmask, byte[] mask)
    {
        // Length is read first, so a null mask fails here with a NullReferenceException before the
        // bitmask is checked.
        if (mask.Length != 8)
            throw new System.Exception("type must be of size 8.");

        if (valueBitmask > 511 || valueBitmask < 0)
            throw new System.Exception("mask must be a bitmask of size 8 (< 0x200).");

        for (int i = 0; i < mask.Length; i++) 
        {
            // Entries are validated only as the loop reaches them, so an invalid entry after the
            // first mismatch leads to a false return, not an exception.
            if (mask [i] > 2 || mask [i] < 0)
                throw new System.Exception("type must contain only values 0, 1 and 2.");

            if (mask [i] == 0) continue;
            // Entry i is tested against bit 7 - i, so TopLeft is the highest bit (128) and
            // BottomRight the lowest (1). Example: Top and Bottom filled gives 64 + 2 = 66;
            // against Column {0,1,0,2,2,0,1,0} both required bits are set and Left (16) and Right
            // (8) are clear, so the result is true, and 66 + 128 = 194 still matches because the
            // corners are 0.
            if (mask [i] == 1 && ((valueBitmask & (1 << (mask.Length - i - 1))) == 0)) return false;
            // An outer entry needs its bit clear; the first contradiction returns false without
            // looking at later entries.
            if (mask [i] == 2 && ((valueBitmask & (1 << (mask.Length - i - 1))) != 0)) return false;
        }

        // Reached only when every 1 entry found its bit set and every 2 entry found it clear.
        return true;
    }

    // Parameter order: 0 TopLeft, 1 Top, 2 TopRight, 3 Left, 4 Right, 5 BottomLeft, 6 Bottom, 7 BottomRight, as the masks are laid out.

    /// <summary>
    /// Compare the specified boolean array with a mask.
    /// </summary>
    /// <returns><c>true</c>, if value is equal to the mask, <c>false</c> otherwise.</returns>
    /// <param name="value">Value array in order of 0 TopLeft, 1 Top, 2 TopRight, 3 Left, 4 Right, 5 BottomLeft, 6 Bottom, 7 BottomRight, as the masks are laid out.</param>
    /// <param name="mask">Mask, same as for the value boolean array.</param>
    public static bool Compare(bool[] value, byte[] mask)
    {
        // Both arrays must have exactly eight entries, in the same slot order as the masks.
        if (value.Length != 8) 
            throw new System.Exception("type must be of size 8.");
        
        if (mask.Length != 8)
            throw new System.Exception("mask must be of size 8.");

        for (int i = 0; i < value.Length; i++) 
        {
            if (mask [i] > 2 || mask [i] < 0)
                throw new System.Exception("type[] and mask[] must contain only values 0, 1 and 2.");

            if (mask [i] == 0) continue;
            // A true element means the neighbour is inside the tilemap, so this is the bitmask
            // rule with value[i] in place of bit 7 - i: code 1 needs true.
            if (mask [i] == 1 && !value [i]) return false;
            // Code 2 needs false; as in the other overloads, the first contradiction ends the
            // loop.
            if (mask [i] == 2 && value [i]) return false;
        }
        return true;
    }

    /// <summary>
    /// Compare the specified value array with a mask.
    /// </summary>
    /// <returns><c>true</c>, if value is equal to the mask, <c>false</c> otherwise.</returns>
    /// <param name="value">Value array with possible types for each element</param>
    /// <param name="mask">Mask with (compatible) comparision for each element of the value array.</param>
    public static bool Compare(byte[] value, byte[] mask)
    {
        // Here the value uses the same codes as the mask, so a 0 in the value is a wildcard just
        // like a 0 in the mask.
        if (value.Length != 8) 
            throw new System.Exception("type must be of size 8.");

        if (mask.Length != 8)
            throw new System.Exception("mask must be of size 8.");

        for (int i = 0; i < value.Length; i++) 
        {
            // Both arrays are range-checked at each index, so an invalid value entry throws even
            // where the mask is 0, but only if no earlier index has already returned false.
            if (value [i] > 2 || value [i] < 0 || mask [i] > 2 || mask [i] < 0)
                throw new System.Exception("type[] and mask[] must contain only values 0, 1 and 2.");

            if (mask [i] == 0) continue;
            // Only a direct clash fails. Against Column, a value with Top 0 passes the Top check
            // where the mask needs 1, but a value with Left 1 fails where the mask needs 2.
            if (mask [i] == 1 && value [i] == 2) return false;
            if (mask [i] == 2 && value [i] == 1) return false;
        }
        // Reached when no index had one array at 1 and the other at 2.
        return true;
    }
}
