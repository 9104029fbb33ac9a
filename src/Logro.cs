/*
 * Row type for the Logro table. Progress counts toward Total, and DataService sets Done when an
 * update's progress equals Total exactly and counts the Done rows.
 */
using UnityEngine;
using System;
using SQLite4Unity3d;

public class Logro {
    public Logro() {
    }

    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
    public string Name { get; set; }
    public int Tipe { get; set; }
    public string Description { get; set; }
    public double Progress { get; set; }
    public double Total { get; set; }
    public bool Done { get; set; }

    public override string ToString () {
        return string.Format ("[Logro: Id={0}, Name={1},  Description={2}, Progress={3}, Total={4}, Done={5}, Tipe{6}]",Id, Name, Description, Progress, Total, Done, Tipe);
    }

}
