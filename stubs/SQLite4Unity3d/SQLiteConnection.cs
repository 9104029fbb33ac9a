// Joins the SQLite4Unity3d plug-in's names to sqlite-net (NuGet sqlite-net-pcl), which that
// plug-in is built on: the connection takes the plug-in's open flags, and the attributes are
// sqlite-net's own, since sqlite-net recognises no other attribute types.
global using PrimaryKeyAttribute = SQLite.PrimaryKeyAttribute;
global using AutoIncrementAttribute = SQLite.AutoIncrementAttribute;

namespace SQLite4Unity3d
{
    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        public SQLiteConnection(string databasePath, SQLiteOpenFlags openFlags, bool storeDateTimeAsTicks)
            : base(databasePath, (SQLite.SQLiteOpenFlags)openFlags, storeDateTimeAsTicks) { }
    }
}
