/*
 * Adds to MenuRanking a nested int-backed enum of three menu categories.
 */
using UnityEngine;

public partial class MenuRanking : BaseMenu
{
/// <summary>
/// With no explicit values, Coop is 0, Support 1, Etc 2.
/// </summary>
public enum MenuCategory : int { Coop, Support, Etc }

}
