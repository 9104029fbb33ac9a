/*
 * Link row meaning a character owns an object, inserted by DataService.
 */
using UnityEngine;
using SQLite4Unity3d;
public class Has  {

    public Has() {
    }

    public int IdCharacter { get; set; }
    public int IdObject { get; set; }
}
