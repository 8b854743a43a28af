/*
 * Holds the scene names, the list of pets and readers for tab-separated data tables kept under
 * Resources. A table's text comes from readTxt, and readTxtContentString takes one column from it
 * by its header name. The typed readers parse that column, and the 2List readers cut it into
 * consecutive groups by row counts.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System;

/// <summary>
/// 游戏数据：场景名称、宠物名称和数据表
/// </summary>
public class GamedataValue
{
    #region 场景名称

    public const string Scene_Name_Indoor = "Indoor";
    public const string Scene_Name_Outoor = "Outdoor";

    #endregion

    #region 宠物

    // 宠物名称列表，CatAA 是一开始就有的宠物
    private static string[] pet_names = { "CatAA" };

    // 宠物标识：名称在列表里的位置
    public static int GetPetTag(string name)
    {
        // A name not in the list gives -1; CatAA gives 0.
        return Array.IndexOf(pet_names, name);
    }

    #endregion

    #region 数据表

    // Resources 下的数据表路径
    public static string table_level_exp = "Data/level_exp";
    public static string table_food = "Data/food";
    public static string table_clothes = "Data/clothes";

    // 读取数据表的文本
    public static string readTxt(string path)
    {
        return Resources.Load<TextAsset>(path).text;
    }

    // 读取一列：第一行是列名，每行一个值，用 tab 分开
    private static List<string> readTxtContentString(string text, string column)
    {
        List<string> _values = new List<string>();
        // Dropping carriage returns lets CRLF files split on newline alone, and empty entries are
        // removed, so blank lines, a final one included, add no rows.
        string[] _lines = text.Replace("\r", string.Empty).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        // For a header "level\texp", column "exp" is index 1, and that index is read from every
        // row below the header.
        int index = Array.IndexOf(_lines[0].Split('\t'), column);

        for (int i = 1; i < _lines.Length; i++)
        {
            _values.Add(_lines[i].Split('\t')[index]);
        }

        return _values;
    }

    public static List<float> readTxtContentFloat(string text, string column)
    {
        // Invariant culture makes "1.5" parse as one and a half whatever the machine's locale.
        return readTxtContentString(text, column).ConvertAll(v => float.Parse(v, CultureInfo.InvariantCulture));
    }

    public static List<int> readTxtContentInt(string text, string column)
    {
        return readTxtContentString(text, column).ConvertAll(v => int.Parse(v, CultureInfo.InvariantCulture));
    }

    // 按种类个数分组，kinds 里每个数是一组的行数
    private static List<List<T>> splitKinds<T>(List<T> values, int[] kinds)
    {
        List<List<T>> _groups = new List<List<T>>();
        int start = 0;

        foreach (int count in kinds)
        {
            // Kinds {2, 3} over five values give rows 0-1 and 2-4; values past the sum of the
            // counts are left out.
            _groups.Add(values.GetRange(start, count));
            start += count;
        }

        return _groups;
    }

    public static List<List<float>> readTxtContentFloat2List(string text, string column, int[] kinds)
    {
        return splitKinds(readTxtContentFloat(text, column), kinds);
    }

    public static List<List<int>> readTxtContentInt2List(string text, string column, int[] kinds)
    {
        return splitKinds(readTxtContentInt(text, column), kinds);
    }

    public static List<List<string>> readTxtContentString2List(string text, string column, int[] kinds)
    {
        return splitKinds(readTxtContentString(text, column), kinds);
    }

    #endregion
}
