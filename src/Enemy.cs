/*
 * Row type for the Enemy table with an auto-increment Id. DataService reads fixed Ids 1 and 2, or
 * the whole table.
 */
using UnityEngine;
using SQLite4Unity3d;
public class Enemy  {

    public Enemy() {
    }

    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public int Life { get; set; }
    public int Points { get; set; }
    public int Coins { get; set; }
    public int Damage { get; set; }

    public override string ToString () {
        return string.Format ("[Enemy: Id={0}, Name={1},  Description={2}, Life={3}, Points={4}, Coins={5}, Damage={6}]",Id, Name, Description, Life, Points, Coins, Damage);
    }


}
