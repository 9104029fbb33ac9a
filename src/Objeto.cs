/*
 * Row type for the Objeto table, describing a skin or weapon item with a price, an image and
 * weapon stats. Tipe's enum values match DataService's Tipe=0 and Tipe=1 filters. DataService's
 * listing queries overwrite Owned in memory from Has rows.
 */
using UnityEngine;
using System;
using SQLite4Unity3d;


public class Objeto {
    public Objeto() {
    }
    public enum ObjectTipe {
        skin,
        weapon
    }

    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
    public string Name { get; set; }
    public int Price { get; set; }
    public string Description { get; set; }
    public string Image { get; set; }
    public ObjectTipe Tipe { get; set; }
    public double Range { get; set; }
    public int Damage { get; set; }
    public int Ammo { get; set; }
    public bool Owned { get; set; }



    public override string ToString () {
        // Skins print only the shared fields, and every other Tipe also prints the weapon stats.
        if(Tipe == ObjectTipe.skin)
            return string.Format ("[Object-Skin: Id={0}, Name={1},  Description={2}, Price={3}, ]",Id, Name, Description, Price);
        else
            return string.Format ("[Object-Weapon: Id={0}, Name={1},  Description={2}, Price={3}, Range={4}, Damage={5}, Ammo={6}]",Id, Name, Description, Price, Range, Damage, Ammo);
    }


}
