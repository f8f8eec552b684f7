/*
 * Declares the delegate signatures and plain data structs that forms and handlers use to pass map
 * shapes, sites, lines, routes, cards and patrol plans. None of the types holds logic. Each struct
 * is a value type, so assigning one copies its fields, but any List, Dictionary, array or control
 * it holds is still the same shared object.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.VisualBasic.PowerPacks;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Extends the usual sender and EventArgs pair with an int id and an untyped model, so handlers
/// receive both without extra lookups.
/// </summary>
public delegate void GPEventHandler(object sender, EventArgs e, int id, object model);

public delegate int GetComboBoxIndexHandle(ComboBox cmbTemp);

public delegate int GetGridViewIndexHandle(GridView gvTemp);

public delegate string GetTextBoxValueHandle(TextBox txtTemp);

public delegate string GetGridViewRowsHandle(GridView gvTemp);

public struct CardInfo
{
    public int ID;
    public string Name;
    public int Style;
}

public struct HisModel
{
    public int ID;
    public string Name;
    public DateTime MinTime;
    public DateTime MaxTime;
}

public struct LineModel
{
    public int ID;
    public int MapID;
    public int TagAID;
    public int TagBID;
}

public struct MapInfo
{
    public OBMEVAN.Data.GPModel.AccMap Map;
    public ShapeContainer Shape;
    /// <summary>
    /// Entries are MapSite and MapLine structs, so changing a plain field such as Left or LastUser
    /// on a fetched entry alters only a copy until it is stored back under its key.
    /// </summary>
    public Dictionary<int, MapSite> Sites;
    public Dictionary<int, MapLine> Lines;
    public LabelControl LabSite;
    public LabelControl LabUser;
    public LabelControl LabTime;
}

public struct MapLine
{
    public LineShape Line;
    public int TagAID;
    public int TagBID;
}

public struct MapSite
{
    public OvalShape OvalSite;
    public LabelControl LabSite;
    /// <summary>
    /// These lists are references, so adding to Starts or Ends through any copy of the site changes
    /// the list every copy sees.
    /// </summary>
    public List<int> Starts;
    public List<int> Ends;
    public int Left;
    public int Top;
    public string SiteName;
    public string LastUser;
    public string LastTime;
}

public struct PlanParam
{
    public int PlanID;
    public string PlanDate;
    public string StartTime;
    public string FinishTime;
    public int RouteID;
    public string RouteName;
    public string ShouldTags;
    public string Intervals;
    public string Errors;
    public int RoundMin;
    public int BeforeMin;
    public int AfterMin;
    public int Style;
    public bool IsBatch;
    public bool IsGroup;
    public DateTime PlanStart;
    public DateTime PlanFinish;
    public string RealTags;
    public bool IsStart;
    public DateTime RealStart;
    public DateTime RealFinish;
    public int PriorPin2;
    public int PriorTagID;
    public int TagIndex;
    public string[] TagArray;
    public int[] IntervalFirst;
    public int[] IntervalArray;
    public int[] ErrorArray;
    public int GroupIndex;
    public int[] GroupArray;
    public PlanUser[] RealUsers;
    /// <summary>
    /// RealDict, ExceptRows and the arrays above are shared by every copy of a PlanParam, so
    /// changes through one copy show in all of them.
    /// </summary>
    public Dictionary<int, List<RealSnap>> RealDict;
    public List<int> ExceptRows;
}

public struct PlanUser
{
    public int Pin2;
    public string Name;
    public string LastName;
    public bool VSOK;
    public bool OverTime;
    public bool LeakPoint;
    public bool MorePoint;
    public bool ErrPoint;
    public bool RepPatrol;
}

public struct RealSnap
{
    public int Row;
    public bool Valid;
}

public struct RouteInfo
{
    public int ID;
    public string Name;
    public string Events;
    public string Tags;
}

public delegate void GPSelectUserHandle(string Pin2s);

public delegate void Info(string info);

public delegate void ShowProgressHandle(int currProgress);
