using UnityEngine;
using SQLite4Unity3d;
/// <summary>
/// The settings, one row: music, sound effects and the story texts on or off.
/// </summary>
public class Config  {

    public Config() {
    }

    public bool Music { get; set; }
    public bool Sound { get; set; }
    public bool Text { get; set; }
}
