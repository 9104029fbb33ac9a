using UnityEngine;
using SQLite4Unity3d;
/// <summary>
/// The player's saved state, one row with Id 1: equipped outfit and weapon, best score, coins and
/// kills.
/// </summary>
public class Character  {

    public Character() {
    }

    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
    public int IdSkin { get; set; }
    public int IdWeapon { get; set; }
    public int MaxScore { get; set; }
    public int Coins { get; set; }
    public int TotalKills { get; set; }
}
