/*
 * Holds the board coordinates and piece colours that other scripts read through the static
 * instance, and adjusts them once in Awake from values saved in PlayerPrefs. The start spots (four
 * rows of four points) and the routes (four rows of 57 points) are built in as field initializers.
 * When the saved player count is 2, alternate tables with rows 1 and 2 swapped overwrite them. For
 * colours, PlayerColorSelction first copies one serialized palette into playerColors based on the
 * saved colour key. In two-player mode, PlayerColorSelctionForTwoPlayer then runs and copies one
 * of the temp palettes over that result.
 */
using System;
using UnityEngine;

/// <summary>
/// Awake sets instance to whichever component ran it, so if a scene held several GlobalStorage
/// components, the one that woke last would be the one reached through instance.
/// </summary>
public class GlobalStorage : MonoBehaviour
{
    /// <summary>
    /// The colour table the rest of the game reads after Awake. This code assigns it no value, so
    /// its starting contents come from Unity's serialized data or other code. They are kept as they
    /// are when the saved key is "R" in four-player mode, or when the key matches no case.
    /// </summary>
    public Color[] playerColors;
    /// <summary>
    /// Source copied into playerColors only for key "R" in two-player mode.
    /// </summary>
    public Color[] tempplayerColors;
    /// <summary>
    /// The B, G and Y palettes for four-player mode. The chosen one must be non-null and no longer
    /// than playerColors, or Array.Copy throws when its key is selected.
    /// </summary>
    public Color[] BplayerColors;
    public Color[] GplayerColors;
    public Color[] YplayerColors;
    /// <summary>
    /// Two-player counterparts of the B, G and Y palettes above. They are read only by
    /// PlayerColorSelctionForTwoPlayer and carry the same length and null requirements.
    /// </summary>
    public Color[] BtempplayerColors;
    public Color[] GtempplayerColors;
    public Color[] YtempplayerColors;
    /// <summary>
    /// Static, so it holds its default null until a GlobalStorage has run Awake; any code reading
    /// it before then gets null.
    /// </summary>
    public static GlobalStorage instance;
    /// <summary>
    /// Start spots, one row of four points per seat. Row 0 lies at negative x and negative y, row 1
    /// at negative x and positive y, row 2 at positive x and positive y, and row 3 at positive x
    /// and negative y. Each row lists its points in the same order, e.g. row 0: (-1.916,-1.228),
    /// (-1.218,-1.228), (-1.218,-1.905), (-1.924,-1.906). In two-player mode rows 1 and 2 are
    /// replaced by those of _tempInitial.
    /// </summary>
    public Vector3[][] playerPositions = new Vector3[][]
       {new Vector3[] {new Vector3(-1.916f,-1.228f,0f), new Vector3(-1.218f,-1.228f,0f), new Vector3(-1.218f,-1.905f,0f), new Vector3(-1.924f,-1.906f,0f)},
        new Vector3[] {new Vector3(-1.915f,1.921f,0f), new Vector3(-1.215f,1.921f,0f), new Vector3(-1.215f,1.244f,0f), new Vector3(-1.925f,1.244f,0f)},
        new Vector3[] {new Vector3(1.214f,1.927f,0f), new Vector3(1.914f,1.927f,0f), new Vector3(1.914f,1.25f,0f), new Vector3(1.204f,1.249f,0f)},
        new Vector3[] {new Vector3(1.214f,-1.228f,0f), new Vector3(1.914f,-1.228f,0f), new Vector3(1.914f,-1.905f,0f), new Vector3(1.204f,-1.906f,0f)}
       };
    /// <summary>
    /// Per-seat route of 57 points on a 0.35 grid. Indices 0 to 50 walk a shared outer loop of 52
    /// squares, and indices 51 to 56 turn into a lane toward the origin. Row 0 ends at (0,-0.35),
    /// row 1 at (-0.35,0), row 2 at (0,0.35) and row 3 at (0.35,0). Each row starts 13 loop squares
    /// after the previous one. For example, row 1's first point (-2.1,0.35) is row 0's index 13,
    /// row 2's (0.35,2.1) is index 26, and row 3's (2.1,-0.35) is index 39.
    /// </summary>
    public Vector3[][] playersPathPositions = new Vector3[][]
{new Vector3[] { new Vector3(-0.35f, -2.1f,0f), new Vector3(-0.35f, -1.75f, 0f), new Vector3(-0.35f, -1.4f, 0f), new Vector3(-0.35f, -1.05f, 0f), new Vector3(-0.35f, -0.7f, 0f),
               new Vector3(-0.7f, -0.35f, 0f), new Vector3(-1.05f, -0.35f, 0f), new Vector3(-1.4f, -0.35f, 0f), new Vector3(-1.75f, -0.35f, 0f), new Vector3(-2.1f, -0.35f, 0f), new Vector3(-2.45f, -0.35f, 0f),
               new Vector3(-2.45f, 0f, 0f), new Vector3(-2.45f, 0.35f, 0f), new Vector3(-2.1f, 0.35f, 0f),
               new Vector3(-1.75f, 0.35f, 0f), new Vector3(-1.4f, 0.35f, 0f), new Vector3(-1.05f, 0.35f, 0f), new Vector3(-0.7f, 0.35f, 0f),
               new Vector3(-0.35f, 0.7f, 0f), new Vector3(-0.35f, 1.05f, 0f), new Vector3(-0.35f, 1.4f, 0f), new Vector3(-0.35f, 1.75f, 0f), new Vector3(-0.35f, 2.1f, 0f), new Vector3(-0.35f, 2.45f, 0f),
               new Vector3(0f, 2.45f, 0f), new Vector3(0.35f, 2.45f, 0f),
               new Vector3(0.35f, 2.1f, 0f), new Vector3(0.35f, 1.75f, 0f), new Vector3(0.35f, 1.4f, 0f), new Vector3(0.35f, 1.05f, 0f), new Vector3(0.35f, 0.7f, 0f),
               new Vector3(0.7f, 0.35f, 0f), new Vector3(1.05f, 0.35f, 0f), new Vector3(1.4f, 0.35f, 0f), new Vector3(1.75f, 0.35f, 0f), new Vector3(2.1f, 0.35f, 0f), new Vector3(2.45f, 0.35f, 0f),
               new Vector3(2.45f, 0f, 0f), new Vector3(2.45f, -0.35f, 0f),
               new Vector3(2.1f, -0.35f, 0f), new Vector3(1.75f, -0.35f, 0f), new Vector3(1.4f, -0.35f, 0f), new Vector3(1.05f, -0.35f, 0f), new Vector3(0.7f, -0.35f, 0f),
               new Vector3(0.35f, -0.7f, 0f), new Vector3(0.35f, -1.05f, 0f), new Vector3(0.35f, -1.4f, 0f), new Vector3(0.35f, -1.75f, 0f), new Vector3(0.35f, -2.1f, 0f), new Vector3(0.35f, -2.45f, 0f),
               new Vector3(0f, -2.45f, 0f), new Vector3(0f, -2.1f, 0f), new Vector3(0f, -1.75f, 0f), new Vector3(0f, -1.4f, 0f), new Vector3(0f, -1.05f, 0f), new Vector3(0f, -0.7f, 0f), new Vector3(0f, -0.35f, 0f) },
    new Vector3[] { new Vector3(-2.1f, 0.35f, 0f), new Vector3(-1.75f, 0.35f, 0f), new Vector3(-1.4f, 0.35f, 0f), new Vector3(-1.05f, 0.35f, 0f),new Vector3(-0.7f, 0.35f, 0f),
                new Vector3(-0.35f, 0.7f, 0f), new Vector3(-0.35f, 1.05f, 0f), new Vector3(-0.35f, 1.4f, 0f), new Vector3(-0.35f, 1.75f, 0f), new Vector3(-0.35f, 2.1f, 0f), new Vector3(-0.35f, 2.45f, 0f),
                new Vector3(0f, 2.45f, 0f), new Vector3(0.35f, 2.45f, 0f), new Vector3(0.35f, 2.1f, 0f), new Vector3(0.35f, 1.75f, 0f), new Vector3(0.35f, 1.4f, 0f), new Vector3(0.35f, 1.05f, 0f),new Vector3(0.35f, 0.7f, 0f),
                new Vector3(0.7f, 0.35f, 0f), new Vector3(1.05f, 0.35f, 0f), new Vector3(1.4f, 0.35f, 0f), new Vector3(1.75f, 0.35f, 0f), new Vector3(2.1f, 0.35f, 0f), new Vector3(2.45f, 0.35f, 0f),
                new Vector3(2.45f, 0f, 0f), new Vector3(2.45f, -0.35f, 0f), new Vector3(2.1f, -0.35f, 0f), new Vector3(1.75f, -0.35f, 0f), new Vector3(1.4f, -0.35f, 0f), new Vector3(1.05f, -0.35f, 0f), new Vector3(0.7f, -0.35f, 0f),
                new Vector3(0.35f, -0.7f, 0f), new Vector3(0.35f, -1.05f, 0f), new Vector3(0.35f, -1.4f, 0f), new Vector3(0.35f, -1.75f, 0f), new Vector3(0.35f, -2.1f, 0f), new Vector3(0.35f, -2.45f, 0f),
                new Vector3(0f, -2.45f, 0f), new Vector3(-0.35f, -2.45f, 0f), new Vector3(-0.35f, -2.1f, 0f), new Vector3(-0.35f, -1.75f, 0f), new Vector3(-0.35f, -1.4f, 0f), new Vector3(-0.35f, -1.05f, 0f), new Vector3(-0.35f, -0.7f, 0f),
                new Vector3(-0.7f, -0.35f, 0f), new Vector3(-1.05f, -0.35f, 0f), new Vector3(-1.4f, -0.35f, 0f), new Vector3(-1.75f, -0.35f, 0f), new Vector3(-2.1f, -0.35f, 0f),
                new Vector3(-2.45f, -0.35f, 0f), new Vector3(-2.45f, 0f, 0f), new Vector3(-2.1f, 0f, 0f), new Vector3(-1.75f, 0f, 0f), new Vector3(-1.4f, 0f, 0f), new Vector3(-1.05f, 0f, 0f), new Vector3(-0.7f, 0f, 0f),new Vector3(-0.35f, 0f, 0f)},
    new Vector3[] { new Vector3(0.35f, 2.1f, 0f), new Vector3(0.35f, 1.75f, 0f), new Vector3(0.35f, 1.4f, 0f), new Vector3(0.35f, 1.05f, 0f),new Vector3(0.35f, 0.7f, 0f),
                new Vector3(0.7f, 0.35f, 0f), new Vector3(1.05f, 0.35f, 0f), new Vector3(1.4f, 0.35f, 0f), new Vector3(1.75f, 0.35f, 0f), new Vector3(2.1f, 0.35f, 0f), new Vector3(2.45f, 0.35f, 0f),
                new Vector3(2.45f, 0f, 0f), new Vector3(2.45f, -0.35f, 0f), new Vector3(2.1f, -0.35f, 0f), new Vector3(1.75f, -0.35f, 0f), new Vector3(1.4f, -0.35f, 0f), new Vector3(1.05f, -0.35f, 0f), new Vector3(0.7f, -0.35f, 0f),
                new Vector3(0.35f, -0.7f, 0f), new Vector3(0.35f, -1.05f, 0f), new Vector3(0.35f, -1.4f, 0f), new Vector3(0.35f, -1.75f, 0f), new Vector3(0.35f, -2.1f, 0f), new Vector3(0.35f, -2.45f, 0f),
                new Vector3(0f, -2.45f, 0f), new Vector3(-0.35f, -2.45f, 0f), new Vector3(-0.35f, -2.1f, 0f), new Vector3(-0.35f, -1.75f, 0f), new Vector3(-0.35f, -1.4f, 0f), new Vector3(-0.35f, -1.05f, 0f), new Vector3(-0.35f, -0.7f, 0f),
                new Vector3(-0.7f, -0.35f, 0f), new Vector3(-1.05f, -0.35f, 0f), new Vector3(-1.4f, -0.35f, 0f), new Vector3(-1.75f, -0.35f, 0f), new Vector3(-2.1f, -0.35f, 0f), new Vector3(-2.45f, -0.35f, 0f),
                new Vector3(-2.45f, 0f, 0f), new Vector3(-2.45f, 0.35f, 0f), new Vector3(-2.1f, 0.35f, 0f), new Vector3(-1.75f, 0.35f, 0f), new Vector3(-1.4f, 0.35f, 0f), new Vector3(-1.05f, 0.35f, 0f), new Vector3(-0.7f, 0.35f, 0f),
                new Vector3(-0.35f, 0.7f, 0f), new Vector3(-0.35f, 1.05f, 0f), new Vector3(-0.35f, 1.4f, 0f), new Vector3(-0.35f, 1.75f, 0f), new Vector3(-0.35f, 2.1f, 0f), new Vector3(-0.35f, 2.45f, 0f),
                new Vector3(0f, 2.45f, 0f), new Vector3(0f, 2.1f, 0f), new Vector3(0f, 1.75f, 0f), new Vector3(0f, 1.4f, 0f), new Vector3(0f, 1.05f, 0f), new Vector3(0f, 0.7f, 0f),new Vector3(0f, 0.35f, 0f)},
    new Vector3[] { new Vector3(2.1f, -0.35f, 0f), new Vector3(1.75f, -0.35f, 0f), new Vector3(1.4f, -0.35f, 0f), new Vector3(1.05f, -0.35f, 0f), new Vector3(0.7f, -0.35f, 0f),
                new Vector3(0.35f, -0.7f, 0f), new Vector3(0.35f, -1.05f, 0f), new Vector3(0.35f, -1.4f, 0f), new Vector3(0.35f, -1.75f, 0f), new Vector3(0.35f, -2.1f, 0f), new Vector3(0.35f, -2.45f, 0f),
                new Vector3(0f, -2.45f, 0f), new Vector3(-0.35f, -2.45f, 0f), new Vector3(-0.35f, -2.1f, 0f), new Vector3(-0.35f, -1.75f, 0f), new Vector3(-0.35f, -1.4f, 0f), new Vector3(-0.35f, -1.05f, 0f), new Vector3(-0.35f, -0.7f, 0f),
                new Vector3(-0.7f, -0.35f, 0f), new Vector3(-1.05f, -0.35f, 0f), new Vector3(-1.4f, -0.35f, 0f), new Vector3(-1.75f, -0.35f, 0f), new Vector3(-2.1f, -0.35f, 0f), new Vector3(-2.45f, -0.35f, 0f),
                new Vector3(-2.45f, 0f, 0f), new Vector3(-2.45f, 0.35f, 0f), new Vector3(-2.1f, 0.35f, 0f), new Vector3(-1.75f, 0.35f, 0f), new Vector3(-1.4f, 0.35f, 0f), new Vector3(-1.05f, 0.35f, 0f), new Vector3(-0.7f, 0.35f, 0f),
                new Vector3(-0.35f, 0.7f, 0f), new Vector3(-0.35f, 1.05f, 0f), new Vector3(-0.35f, 1.4f, 0f), new Vector3(-0.35f, 1.75f, 0f), new Vector3(-0.35f, 2.1f, 0f), new Vector3(-0.35f, 2.45f, 0f),
                new Vector3(0f, 2.45f, 0f), new Vector3(0.35f, 2.45f, 0f),
                new Vector3(0.35f, 2.1f, 0f), new Vector3(0.35f, 1.75f, 0f), new Vector3(0.35f, 1.4f, 0f), new Vector3(0.35f, 1.05f, 0f), new Vector3(0.35f, 0.7f, 0f),
                new Vector3(0.7f, 0.35f, 0f), new Vector3(1.05f, 0.35f, 0f), new Vector3(1.4f, 0.35f, 0f), new Vector3(1.75f, 0.35f, 0f), new Vector3(2.1f, 0.35f, 0f), new Vector3(2.45f, 0.35f, 0f),
                new Vector3(2.45f, 0f, 0f), new Vector3(2.1f, 0f, 0f), new Vector3(1.75f, 0f, 0f), new Vector3(1.4f, 0f, 0f), new Vector3(1.05f, 0f, 0f), new Vector3(0.7f, 0f, 0f),new Vector3(0.35f, 0f, 0f)}
  };

    /// <summary>
    /// Two-player version of playerPositions. Rows 0 and 3 are identical, while rows 1 and 2 trade
    /// places, so seat 1 sits at positive x and positive y, diagonally opposite seat 0.
    /// </summary>
    public Vector3[][] _tempInitial = new Vector3[][]
        { new Vector3[] { new Vector3(-1.916f, -1.228f, 0f), new Vector3(-1.218f, -1.228f, 0f), new Vector3(-1.218f, -1.905f, 0f), new Vector3(-1.924f, -1.906f, 0f) },
        new Vector3[] { new Vector3(1.214f, 1.927f, 0f), new Vector3(1.914f, 1.927f, 0f), new Vector3(1.914f, 1.25f, 0f), new Vector3(1.204f, 1.249f, 0f) },
        new Vector3[] {  new Vector3(-1.915f, 1.921f, 0f), new Vector3(-1.215f, 1.921f, 0f), new Vector3(-1.215f, 1.244f, 0f), new Vector3(-1.925f, 1.244f, 0f) },
        new Vector3[] { new Vector3(1.214f, -1.228f, 0f), new Vector3(1.914f, -1.228f, 0f), new Vector3(1.914f, -1.905f, 0f), new Vector3(1.204f, -1.906f, 0f) }
        };
    /// <summary>
    /// Two-player route table with the same swap. Its row 1 is the route that starts at (0.35,2.1),
    /// 26 loop squares after seat 0's start instead of 13, and its row 2 is the route starting at
    /// (-2.1,0.35). Rows 0 and 3 match playersPathPositions.
    /// </summary>
    public Vector3[][] _tempPath = new Vector3[][]
    { new Vector3[] { new Vector3(-0.35f, -2.1f,0f), new Vector3(-0.35f, -1.75f, 0f), new Vector3(-0.35f, -1.4f, 0f), new Vector3(-0.35f, -1.05f, 0f), new Vector3(-0.35f, -0.7f, 0f),
               new Vector3(-0.7f, -0.35f, 0f), new Vector3(-1.05f, -0.35f, 0f), new Vector3(-1.4f, -0.35f, 0f), new Vector3(-1.75f, -0.35f, 0f), new Vector3(-2.1f, -0.35f, 0f), new Vector3(-2.45f, -0.35f, 0f),
               new Vector3(-2.45f, 0f, 0f), new Vector3(-2.45f, 0.35f, 0f), new Vector3(-2.1f, 0.35f, 0f),
               new Vector3(-1.75f, 0.35f, 0f), new Vector3(-1.4f, 0.35f, 0f), new Vector3(-1.05f, 0.35f, 0f), new Vector3(-0.7f, 0.35f, 0f),
               new Vector3(-0.35f, 0.7f, 0f), new Vector3(-0.35f, 1.05f, 0f), new Vector3(-0.35f, 1.4f, 0f), new Vector3(-0.35f, 1.75f, 0f), new Vector3(-0.35f, 2.1f, 0f), new Vector3(-0.35f, 2.45f, 0f),
               new Vector3(0f, 2.45f, 0f), new Vector3(0.35f, 2.45f, 0f),
               new Vector3(0.35f, 2.1f, 0f), new Vector3(0.35f, 1.75f, 0f), new Vector3(0.35f, 1.4f, 0f), new Vector3(0.35f, 1.05f, 0f), new Vector3(0.35f, 0.7f, 0f),
               new Vector3(0.7f, 0.35f, 0f), new Vector3(1.05f, 0.35f, 0f), new Vector3(1.4f, 0.35f, 0f), new Vector3(1.75f, 0.35f, 0f), new Vector3(2.1f, 0.35f, 0f), new Vector3(2.45f, 0.35f, 0f),
               new Vector3(2.45f, 0f, 0f), new Vector3(2.45f, -0.35f, 0f),
               new Vector3(2.1f, -0.35f, 0f), new Vector3(1.75f, -0.35f, 0f), new Vector3(1.4f, -0.35f, 0f), new Vector3(1.05f, -0.35f, 0f), new Vector3(0.7f, -0.35f, 0f),
               new Vector3(0.35f, -0.7f, 0f), new Vector3(0.35f, -1.05f, 0f), new Vector3(0.35f, -1.4f, 0f), new Vector3(0.35f, -1.75f, 0f), new Vector3(0.35f, -2.1f, 0f), new Vector3(0.35f, -2.45f, 0f),
               new Vector3(0f, -2.45f, 0f), new Vector3(0f, -2.1f, 0f), new Vector3(0f, -1.75f, 0f), new Vector3(0f, -1.4f, 0f), new Vector3(0f, -1.05f, 0f), new Vector3(0f, -0.7f, 0f), new Vector3(0f, -0.35f, 0f) },
    new Vector3[] {  new Vector3(0.35f, 2.1f, 0f), new Vector3(0.35f, 1.75f, 0f), new Vector3(0.35f, 1.4f, 0f), new Vector3(0.35f, 1.05f, 0f),new Vector3(0.35f, 0.7f, 0f),
                new Vector3(0.7f, 0.35f, 0f), new Vector3(1.05f, 0.35f, 0f), new Vector3(1.4f, 0.35f, 0f), new Vector3(1.75f, 0.35f, 0f), new Vector3(2.1f, 0.35f, 0f), new Vector3(2.45f, 0.35f, 0f),
                new Vector3(2.45f, 0f, 0f), new Vector3(2.45f, -0.35f, 0f), new Vector3(2.1f, -0.35f, 0f), new Vector3(1.75f, -0.35f, 0f), new Vector3(1.4f, -0.35f, 0f), new Vector3(1.05f, -0.35f, 0f), new Vector3(0.7f, -0.35f, 0f),
                new Vector3(0.35f, -0.7f, 0f), new Vector3(0.35f, -1.05f, 0f), new Vector3(0.35f, -1.4f, 0f), new Vector3(0.35f, -1.75f, 0f), new Vector3(0.35f, -2.1f, 0f), new Vector3(0.35f, -2.45f, 0f),
                new Vector3(0f, -2.45f, 0f), new Vector3(-0.35f, -2.45f, 0f), new Vector3(-0.35f, -2.1f, 0f), new Vector3(-0.35f, -1.75f, 0f), new Vector3(-0.35f, -1.4f, 0f), new Vector3(-0.35f, -1.05f, 0f), new Vector3(-0.35f, -0.7f, 0f),
                new Vector3(-0.7f, -0.35f, 0f), new Vector3(-1.05f, -0.35f, 0f), new Vector3(-1.4f, -0.35f, 0f), new Vector3(-1.75f, -0.35f, 0f), new Vector3(-2.1f, -0.35f, 0f), new Vector3(-2.45f, -0.35f, 0f),
                new Vector3(-2.45f, 0f, 0f), new Vector3(-2.45f, 0.35f, 0f), new Vector3(-2.1f, 0.35f, 0f), new Vector3(-1.75f, 0.35f, 0f), new Vector3(-1.4f, 0.35f, 0f), new Vector3(-1.05f, 0.35f, 0f), new Vector3(-0.7f, 0.35f, 0f),
                new Vector3(-0.35f, 0.7f, 0f), new Vector3(-0.35f, 1.05f, 0f), new Vector3(-0.35f, 1.4f, 0f), new Vector3(-0.35f, 1.75f, 0f), new Vector3(-0.35f, 2.1f, 0f), new Vector3(-0.35f, 2.45f, 0f),
                new Vector3(0f, 2.45f, 0f), new Vector3(0f, 2.1f, 0f), new Vector3(0f, 1.75f, 0f), new Vector3(0f, 1.4f, 0f), new Vector3(0f, 1.05f, 0f), new Vector3(0f, 0.7f, 0f),new Vector3(0f, 0.35f, 0f) },
    new Vector3[] {new Vector3(-2.1f, 0.35f, 0f), new Vector3(-1.75f, 0.35f, 0f), new Vector3(-1.4f, 0.35f, 0f), new Vector3(-1.05f, 0.35f, 0f),new Vector3(-0.7f, 0.35f, 0f),
                new Vector3(-0.35f, 0.7f, 0f), new Vector3(-0.35f, 1.05f, 0f), new Vector3(-0.35f, 1.4f, 0f), new Vector3(-0.35f, 1.75f, 0f), new Vector3(-0.35f, 2.1f, 0f), new Vector3(-0.35f, 2.45f, 0f),
                new Vector3(0f, 2.45f, 0f), new Vector3(0.35f, 2.45f, 0f), new Vector3(0.35f, 2.1f, 0f), new Vector3(0.35f, 1.75f, 0f), new Vector3(0.35f, 1.4f, 0f), new Vector3(0.35f, 1.05f, 0f),new Vector3(0.35f, 0.7f, 0f),
                new Vector3(0.7f, 0.35f, 0f), new Vector3(1.05f, 0.35f, 0f), new Vector3(1.4f, 0.35f, 0f), new Vector3(1.75f, 0.35f, 0f), new Vector3(2.1f, 0.35f, 0f), new Vector3(2.45f, 0.35f, 0f),
                new Vector3(2.45f, 0f, 0f), new Vector3(2.45f, -0.35f, 0f), new Vector3(2.1f, -0.35f, 0f), new Vector3(1.75f, -0.35f, 0f), new Vector3(1.4f, -0.35f, 0f), new Vector3(1.05f, -0.35f, 0f), new Vector3(0.7f, -0.35f, 0f),
                new Vector3(0.35f, -0.7f, 0f), new Vector3(0.35f, -1.05f, 0f), new Vector3(0.35f, -1.4f, 0f), new Vector3(0.35f, -1.75f, 0f), new Vector3(0.35f, -2.1f, 0f), new Vector3(0.35f, -2.45f, 0f),
                new Vector3(0f, -2.45f, 0f), new Vector3(-0.35f, -2.45f, 0f), new Vector3(-0.35f, -2.1f, 0f), new Vector3(-0.35f, -1.75f, 0f), new Vector3(-0.35f, -1.4f, 0f), new Vector3(-0.35f, -1.05f, 0f), new Vector3(-0.35f, -0.7f, 0f),
                new Vector3(-0.7f, -0.35f, 0f), new Vector3(-1.05f, -0.35f, 0f), new Vector3(-1.4f, -0.35f, 0f), new Vector3(-1.75f, -0.35f, 0f), new Vector3(-2.1f, -0.35f, 0f), new Vector3(-2.45f, -0.35f, 0f),
                new Vector3(-2.45f, 0f, 0f), new Vector3(-2.1f, 0f, 0f), new Vector3(-1.75f, 0f, 0f), new Vector3(-1.4f, 0f, 0f), new Vector3(-1.05f, 0f, 0f), new Vector3(-0.7f, 0f, 0f),new Vector3(-0.35f, 0f, 0f)},
    new Vector3[] { new Vector3(2.1f, -0.35f, 0f), new Vector3(1.75f, -0.35f, 0f), new Vector3(1.4f, -0.35f, 0f), new Vector3(1.05f, -0.35f, 0f), new Vector3(0.7f, -0.35f, 0f),
                new Vector3(0.35f, -0.7f, 0f), new Vector3(0.35f, -1.05f, 0f), new Vector3(0.35f, -1.4f, 0f), new Vector3(0.35f, -1.75f, 0f), new Vector3(0.35f, -2.1f, 0f), new Vector3(0.35f, -2.45f, 0f),
                new Vector3(0f, -2.45f, 0f), new Vector3(-0.35f, -2.45f, 0f), new Vector3(-0.35f, -2.1f, 0f), new Vector3(-0.35f, -1.75f, 0f), new Vector3(-0.35f, -1.4f, 0f), new Vector3(-0.35f, -1.05f, 0f), new Vector3(-0.35f, -0.7f, 0f),
                new Vector3(-0.7f, -0.35f, 0f), new Vector3(-1.05f, -0.35f, 0f), new Vector3(-1.4f, -0.35f, 0f), new Vector3(-1.75f, -0.35f, 0f), new Vector3(-2.1f, -0.35f, 0f), new Vector3(-2.45f, -0.35f, 0f),
                new Vector3(-2.45f, 0f, 0f), new Vector3(-2.45f, 0.35f, 0f), new Vector3(-2.1f, 0.35f, 0f), new Vector3(-1.75f, 0.35f, 0f), new Vector3(-1.4f, 0.35f, 0f), new Vector3(-1.05f, 0.35f, 0f), new Vector3(-0.7f, 0.35f, 0f),
                new Vector3(-0.35f, 0.7f, 0f), new Vector3(-0.35f, 1.05f, 0f), new Vector3(-0.35f, 1.4f, 0f), new Vector3(-0.35f, 1.75f, 0f), new Vector3(-0.35f, 2.1f, 0f), new Vector3(-0.35f, 2.45f, 0f),
                new Vector3(0f, 2.45f, 0f), new Vector3(0.35f, 2.45f, 0f),
                new Vector3(0.35f, 2.1f, 0f), new Vector3(0.35f, 1.75f, 0f), new Vector3(0.35f, 1.4f, 0f), new Vector3(0.35f, 1.05f, 0f), new Vector3(0.35f, 0.7f, 0f),
                new Vector3(0.7f, 0.35f, 0f), new Vector3(1.05f, 0.35f, 0f), new Vector3(1.4f, 0.35f, 0f), new Vector3(1.75f, 0.35f, 0f), new Vector3(2.1f, 0.35f, 0f), new Vector3(2.45f, 0.35f, 0f),
                new Vector3(2.45f, 0f, 0f), new Vector3(2.1f,0f, 0f), new Vector3(1.75f, 0f, 0f), new Vector3(1.4f, 0f, 0f), new Vector3(1.05f, 0f, 0f), new Vector3(0.7f, 0f, 0f),new Vector3(0.35f, 0f, 0f)}
};



    /// <summary>
    /// Runs when Unity loads the component, before any Start method, so the tables and palette are
    /// settled by the time those run. The order is fixed: publish instance, pick the four-player
    /// palette, then, only for two players, swap the position tables and pick the two-player
    /// palette, which writes over the first palette.
    /// </summary>
    private void Awake()
    {
        instance = this;
        // Always runs, even in two-player mode, where its result is then overwritten wholly or
        // partly depending on the length of the two-player palette that follows.
        PlayerColorSelction();
        // GetInt returns 0 when the key was never saved, so a missing setting keeps the four-seat
        // tables. Only the exact value 2 triggers the swap; 3, 4 or 0 all keep the defaults.
        if (PlayerPrefs.GetInt("NoOfPlayers") == 2)
        {
            // Array.Copy on a jagged array copies row references. Afterwards playerPositions[1] is
            // the same array object as _tempInitial[1], so writing into a point of one row changes
            // the other too. Both outer arrays have 4 rows, so every row is replaced.
            Array.Copy(_tempInitial, playerPositions, _tempInitial.Length);
            // Same row-reference copy for the routes, so each playersPathPositions row now shares
            // its array with the matching _tempPath row.
            Array.Copy(_tempPath, playersPathPositions, _tempPath.Length);
            // Called after the swap so that colour index 1 lines up with the seat now placed at
            // positive x and positive y.
            PlayerColorSelctionForTwoPlayer();
        }
    }

    /// <summary>
    /// Chooses the four-player palette from the string saved under "PlayerColor" and writes it into
    /// playerColors in place, keeping the same array object.
    /// </summary>
    public void PlayerColorSelction()
    {
        // GetString returns an empty string when the key is absent; that, like any value other
        // than the four one-letter keys, matches no case and leaves playerColors untouched.
        switch (PlayerPrefs.GetString("PlayerColor"))
        {
            // "R" copies nothing, so the serialized playerColors array itself serves as the
            // palette for this key.
            case "R":
                break;
            case "B":
                // Copies from index 0 for BplayerColors.Length entries. Entries of playerColors
                // beyond that count keep their old values, and a source longer than playerColors
                // makes Array.Copy throw.
                Array.Copy(BplayerColors, playerColors, BplayerColors.Length);
                break;
            case "G":
                Array.Copy(GplayerColors, playerColors, GplayerColors.Length);
                break;
            case "Y":
                Array.Copy(YplayerColors, playerColors, YplayerColors.Length);
                break;
        }
    }

    /// <summary>
    /// Picks the two-player palette from the same saved key. Unlike PlayerColorSelction, "R" also
    /// copies here, from tempplayerColors, because the serialized playerColors describe the
    /// four-player seating.
    /// </summary>
    public void PlayerColorSelctionForTwoPlayer()
    {
        // Same key and default as the four-player method: an empty or unmatched value leaves the
        // result of PlayerColorSelction in playerColors.
        switch (PlayerPrefs.GetString("PlayerColor"))
        {
            case "R":
                // Overwrites as many leading entries as tempplayerColors holds; it must be
                // non-null and no longer than playerColors, or Array.Copy throws.
                Array.Copy(tempplayerColors, playerColors, tempplayerColors.Length);
                break;
            case "B":
                Array.Copy(BtempplayerColors, playerColors, BtempplayerColors.Length);
                break;
            case "G":
                Array.Copy(GtempplayerColors, playerColors, GtempplayerColors.Length);
                break;
            case "Y":
                // Like each case here, this replaces only the first YtempplayerColors.Length
                // entries, so a shorter two-player palette leaves the tail of the four-player
                // choice in place.
                Array.Copy(YtempplayerColors, playerColors, YtempplayerColors.Length);
                break;
        }
    }
}
