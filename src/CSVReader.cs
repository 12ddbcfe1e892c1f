/*
 * Turns three CSV text assets into public static lists of level, monster and actor records when
 * the object wakes. Awake first parses each asset into a string grid with SplitCsvGrid, which
 * splits the text into lines and hands each line to the regex in SplitCsvLine. It then builds the
 * lists from fixed columns and row ranges of those grids. Grids are indexed [column, row], and
 * each Awake replaces the static lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public class CSVReader : MonoBehaviour
{
    public TextAsset csvGameLevel;
    public TextAsset csvMonster;
    public TextAsset csvActor;

    string[,] _gridGameLevel;
    string[,] _gridMonster;
    string[,] _gridActor;
    string[,] _gridAchievement;

    public static List<C_GameLevel> List_GameLevel;
    public static List<C_Monster> List_Monster;
    public static List<C_Actor> List_Actor;


    public void Awake()
    {
        DontDestroyOnLoad(gameObject);
        LoadDataGame();

        List_GameLevel = c_GameLevel(_gridGameLevel);
        List_Monster = c_Monster(_gridMonster);
        List_Actor = c_Actor(_gridActor);
    }

    #region Read  For Sequencer
    public List<C_GameLevel> c_GameLevel(string[,] gridGameLevel)
    {
        List<C_GameLevel> temp = new List<C_GameLevel>();

        // SplitCsvGrid makes GetUpperBound(1) equal to the line count, so a 20-line file yields
        // rows 4 to 18.
        for (int i = 4; i < gridGameLevel.GetUpperBound(1) - 1; i++)
        {
            C_GameLevel c_GameLevel = new C_GameLevel();
            // int.Parse throws if column 0 is not an integer, which stops the rest of Awake's list
            // building.
            c_GameLevel.ID = int.Parse(gridGameLevel[0, i]);
            // Brackets are stripped and only the outer whitespace trimmed before the split, so
            // "[3, 5]" gives "3" and " 5".
            c_GameLevel.listMonster = gridGameLevel[2, i].Replace("[", string.Empty).Replace("]", string.Empty).Trim().Split(',');
            c_GameLevel.bossID = gridGameLevel[3, i];
            c_GameLevel.bgID = gridGameLevel[4, i];

            temp.Add(c_GameLevel);
        }

        return temp;
    }

    public List<C_Monster> c_Monster(string[,] gridMonster)
    {
        List<C_Monster> temp = new List<C_Monster>();

        // The monster rows are fixed at 4 to 26 whatever the grid size, so the file needs at least
        // 26 lines or the indexing throws.
        for (int i = 4; i < 27; i++)
        {
            C_Monster c_Monster = new C_Monster();
            c_Monster.ID = gridMonster[0, i];
            c_Monster.bossID = gridMonster[2, i];

            temp.Add(c_Monster);
        }

        return temp;
    }
    public List<C_Actor> c_Actor(string[,] gridActor)
    {
        List<C_Actor> temp = new List<C_Actor>();

        // The actor rows are fixed at 11 to 41 and read column 6, so the file needs at least 41
        // lines and six fields on its widest line.
        for (int i = 11; i < 42; i++)
        {
            C_Actor c_Actor = new C_Actor();
            c_Actor.ID = gridActor[0, i];
            c_Actor.Scale = gridActor[2, i];
            c_Actor.Name = gridActor[6, i];

            temp.Add(c_Actor);

        }
        return temp;
    }

    #endregion

    private void LoadDataGame()
    {
        _gridGameLevel = SplitCsvGrid(csvGameLevel.text);
        _gridMonster = SplitCsvGrid(csvMonster.text);
        _gridActor = SplitCsvGrid(csvActor.text);
    }

    public void DebugOutputGrid(string[,] grid)
    {
        string textOutput = string.Empty;
        // Both loops stop at the upper bound itself, which leaves out the padding column and row
        // added by SplitCsvGrid; unfilled null cells print as empty.
        for (int y = 0; y < grid.GetUpperBound(1); y++)
        {
            for (int x = 0; x < grid.GetUpperBound(0); x++)
            {
                textOutput += grid[x, y];
                textOutput += "|";
            }

            textOutput += "\n";
        }
        Debug.Log(textOutput);
        Debug.Log(grid[0, 5]);

    }
    public string[,] SplitCsvGrid(string csvText)
    {
        string[] lines = csvText.Split("\n"[0]);

        int width = 0;


        for (int i = 0; i < lines.Length; i++)
        {
            string[] row = SplitCsvLine(lines[i]);
            width = Mathf.Max(width, row.Length);
        }
        // One extra column and row are allocated, and cells past a short line's last field stay
        // null.
        string[,] outputGrid = new string[width + 1, lines.Length + 1];
        for (int j = 0; j < lines.Length; j++)
        {
            string[] row = SplitCsvLine(lines[j]);

            for (int i = 0; i < row.Length; i++)
            {
                outputGrid[i, j] = row[i];
                // Collapses doubled quotes, so the field He said ""hi"" becomes He said "hi".
                outputGrid[i, j] = outputGrid[i, j].Replace("\"\"", "\"");
            }
        }

        return outputGrid;
    }

    public string[] SplitCsvLine(string line)
    {
        // Each match is one field: an empty field before a comma or line break, a quoted field
        // that may hold commas and doubled quotes, or an unquoted run. The comma after it is
        // consumed too. With ExplicitCapture only x is captured, so Groups[1] is x without its
        // quotes: a,,"b,c" gives a, an empty field, and b,c.
        return (from Match m in Regex.Matches(line,
            @"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)", RegexOptions.ExplicitCapture)
                select m.Groups[1].Value).ToArray();
    }
}
