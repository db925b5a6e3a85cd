/*
 * Generic base for master data assets: a ScriptableObject holding named sheets, each a list of
 * rows of the Param type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// マスターデータの共通形 (Resources/Data/*.json): シートごとに行(Param)のリスト
/// </summary>
public class MasterEntity<TParam> : ScriptableObject
{
    public List<Sheet> sheets = new List<Sheet>();

    /// <summary>
    /// Serializable lets Unity store each sheet's name and rows with the asset.
    /// </summary>
    [Serializable]
    public class Sheet
    {
        public string name;
        public List<TParam> list = new List<TParam>();
    }
}
