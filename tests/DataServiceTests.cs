/*
 * Checks DataService against the save file that the GameTest constructor refills from the bundled
 * database before each test. Db builds a new DataService on every use, so each assertion reads
 * what reached the file, not what one object holds. J1 alone points the static
 * Application.persistentDataPath at an empty folder to see the first-run copy, and restores it in
 * finally so later tests keep the shared folder.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DataServiceTests : GameTest
{
    [Fact]
    public void J1_FirstRunCopiesBundledDataAndLaterRunsKeepProgress()
    {
        string saved = Application.persistentDataPath;
        string fresh = Path.Combine(Path.GetTempPath(), "bruja-fresh-" + Guid.NewGuid());
        Directory.CreateDirectory(fresh);
        Application.persistentDataPath = fresh;
        try
        {
            var first = new DataService("1.db");
            Assert.True(File.Exists(Path.Combine(fresh, "1.db")));
            Assert.Equal(0, first.GetCoins());
            first.UpdateCoins(300);
            first.OwnObject(3);

            // A second instance on the same file plays the next launch: it must keep the 300 coins
            // and object 3 instead of copying the bundled data over them.
            var later = new DataService("1.db");
            Assert.Equal(300, later.GetCoins());
            Assert.Contains(later.GetOwnedObjects(), o => o.Id == 3);
        }
        finally { Application.persistentDataPath = saved; }
    }

    [Fact]
    public void UpdateCoinsAddsAndSpendsWithANegativeAmount()
    {
        Db.UpdateCoins(40);
        Db.UpdateCoins(15);
        Assert.Equal(55, Db.GetCoins());
        Db.UpdateCoins(-50);
        Assert.Equal(5, Db.GetCoins());
    }

    [Fact]
    public void UpdateLogroSetsDoneOnlyWhenProgressEqualsTotal()
    {
        Db.UpdateLogro(10, 1);
        Assert.False(Db.GetLogroIsDone(10));
        // UpdateLogro writes the progress it is given rather than adding to it, so Progress reads
        // 3; trophy 10 only becomes done when the written value equals its total exactly, which 2
        // does and 3 does not.
        Db.UpdateLogro(10, 3);
        Assert.False(Db.GetLogroIsDone(10));
        Assert.Equal(3, Db.GetLogro(10).Progress);
        Db.UpdateLogro(10, 2);
        Assert.True(Db.GetLogroIsDone(10));
        Db.UpdateLogroUnit(9);
        Assert.Equal(1, Db.GetLogro(9).Progress);
    }

    [Fact]
    public void ShopListsPutOwnedItemsFirstWithOwnedSet()
    {
        Db.OwnObject(5);
        var skins = Db.GetSkins();
        // Owned items come first: 1 is owned from the bundled data and 5 was just bought, then the
        // unowned rest follow.
        Assert.Equal(new[] { 1, 5, 3, 4, 6 }, skins.Select(s => s.Id));
        Assert.Equal(new[] { true, true, false, false, false }, skins.Select(s => s.Owned));
        Db.OwnObject(10);
        var weapons = Db.GetWeapons();
        Assert.Equal(new[] { 2, 10, 8 }, weapons.Select(w => w.Id));
        Assert.Equal(new[] { true, true, false }, weapons.Select(w => w.Owned));
    }

    [Fact]
    public void CountLogrosCountsTheDoneTrophies()
    {
        Assert.Equal(0, Db.countLogros());
        Done(3, 8, 17);
        Assert.Equal(3, Db.countLogros());
    }

    [Fact]
    public void SettingsReadBackWhatWasWritten()
    {
        Assert.True(Db.getMusic() && Db.getSound() && Db.getText());
        Db.UpdateMusic(false);
        Db.UpdateText(false);
        Assert.False(Db.getMusic());
        Assert.True(Db.getSound());
        Assert.False(Db.getText());
        Db.UpdateSound(false);
        Db.UpdateMusic(true);
        Assert.True(Db.getMusic());
        Assert.False(Db.getSound());
    }
}
