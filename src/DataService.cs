/*
 * Wraps one SQLite connection that holds the player's Character row, the Objeto items, the Has
 * ownership links, the enemies, the Logro progress rows and the Config flags. The constructor
 * makes sure a writable database file exists in persistentDataPath, copying it from the packaged
 * assets if it is missing, and then opens it. Every other method reads or writes through that
 * single connection. CreateDB only builds tables, so rows must come from the copied file or from
 * elsewhere. Most getters index [0] on query results, so they throw if the expected row does not
 * exist.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using SQLite4Unity3d;
using System.Linq;

public class DataService  {

    /// <summary>
    /// Opened once in the constructor and shared by all methods. Nothing in this class closes it.
    /// </summary>
    private SQLiteConnection _connection;

    public DataService(string DatabaseName){

        // check if file exists in Application.persistentDataPath
        var filepath = string.Format("{0}/{1}", Application.persistentDataPath, DatabaseName);

        // The copy happens only when the file is missing, so later runs keep the persistent file
        // and the changes saved in it.
        if (!File.Exists(filepath))
        {
            Debug.Log("Database not in Persistent path");
            // if it doesn't ->
            // open StreamingAssets directory and load the db ->
            var loadDb = new WWW("jar:file://" + Application.dataPath + "!/assets/"+DatabaseName);  // this is the path to your StreamingAssets in android
            // Spins until the load finishes, because bytes is not ready before isDone. This blocks
            // the calling thread for the whole copy.
            while (!loadDb.isDone) { }  
            // then save to Application.persistentDataPath
            File.WriteAllBytes(filepath, loadDb.bytes);

            Debug.Log("Database written");
        }

        var dbPath = filepath;
        // Create lets SQLite make an empty file if the path is still missing, so the open does not
        // fail. Such a file has no tables until CreateDB runs.
        _connection = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create , false);
    }


    /// <summary>
    /// Each call creates a table from the matching class's public properties.
    /// </summary>
    public void CreateDB(){

        CreateCharacter();
        CreateObjects();
        CreateEnemies();
        CreateHas();
        CreateConfig();
        CreateLogro();
    }


    public void CreateCharacter(){
        Debug.Log(_connection.CreateTable<Character>());
        
    }


    public void CreateObjects(){
         _connection.CreateTable<Objeto>();
         
    }

    public void CreateConfig(){
         _connection.CreateTable<Config>();
    }
    public void CreateLogro(){
         _connection.CreateTable<Logro>();
    }
    public void CreateEnemies(){
         _connection.CreateTable<Enemy>();
    }

    public void CreateHas(){
         _connection.CreateTable<Has>();
    }

    public Character GetSaha(){
        // Takes the first Character row with no Id filter, and returns null when the table is
        // empty. Callers below read its fields directly.
        var saha = _connection.Table<Character>().FirstOrDefault();

        return saha;

    }

    public int GetMaxScore(){
        // Unlike GetSaha, this filters on Id 1. If no row matches, saha is null and the next line
        // throws.
        var saha = _connection.Table<Character>().Where(x => x.Id == 1).FirstOrDefault();
        return saha.MaxScore;

    }

    public int GetCoins(){
        var saha = _connection.Table<Character>().Where(x => x.Id == 1).FirstOrDefault();
        return saha.Coins;
    }

    



    public void UpdateSkin(int id){
        // These setters assume the player row has Id 1.
        _connection.Execute("update Character set IdSkin=? where Id=1", id);
    }
    public void UpdateWeapon(int id){
        _connection.Execute("update Character set IdWeapon=? where Id=1", id);
    }
    public void UpdateMaxScore(int score){
        _connection.Execute("update Character set MaxScore=? where Id=1", score);
    }

    public void UpdateCoins(int coins){
        // Adds the argument to the stored value; for example, stored 120 plus coins 30 writes 150.
        // The update has no Id filter, so the total goes to every Character row.
        var actual = GetSaha().Coins;
        var total = actual + coins;
        _connection.Execute("update Character set Coins=?", total);
    }

    public void UpdateKills(int kills){
        // Same pattern as UpdateCoins: the stored TotalKills plus kills is written to every
        // Character row.
        var actual = GetSaha().TotalKills;
        var total = actual + kills;
        _connection.Execute("update Character set TotalKills=?", total);
    }

    
    public void OwnObject(int id){
        // Ownership is recorded for character 1. Inserting the same id twice adds a second Has
        // row, and the in/not in queries below still count that object once.
        _connection.Execute("insert into Has (IdCharacter,IdObject) values(1,?)", id);
    }

    public Objeto GetWeapon()
    {
        var idw = GetSaha().IdWeapon;
        // Returns the Objeto whose Id equals the equipped weapon id. Indexing [0] throws when no
        // object has that Id.
        var weapon = _connection.Query<Objeto>("select * from Objeto where Id=?", idw)[0];
        return weapon;
    }

    public Objeto GetSkin()
    {
        var idSkin = GetSaha().IdSkin;
        var skin = _connection.Query<Objeto>("select * from Objeto where Id=?", idSkin)[0];
        return skin;
    }

    public List<Objeto> GetAllObjects()
    {
        // Owned objects come first and the rest follow, each group in the order SQLite returns.
        var all = new List<Objeto>();

        all.AddRange(GetOwnedObjects());
        all.AddRange(GetNotOwnedObjects());
        
        return all;
    }

    public List<Objeto> GetNotOwnedObjects()
    {
        // An object counts as owned if any Has row names it, whatever its IdCharacter. Owned is
        // set in memory only and is not written back.
        var not = _connection.Query<Objeto>("Select * from Objeto where Id not in (select IdObject from Has)");
        foreach(Objeto objeto in not)
        {
            objeto.Owned = false;
        }
        return not;
    }

    public List<Objeto> GetOwnedObjects()
    {
        var owned = _connection.Query<Objeto>("Select * from Objeto where Id in (select IdObject from Has)");
        foreach(Objeto objeto in owned)
        {
            objeto.Owned = true;
        }
          return owned;
    }


    public List<Objeto> GetSkins()
    {
        // Tipe 0 matches ObjectTipe.skin's integer value.
        var owned_skins = _connection.Query<Objeto>("Select * from Objeto where Tipe=0 and Id in (select IdObject from Has)");
        foreach(Objeto objeto in owned_skins)
        {
            objeto.Owned = true;
        }

        var notowned_skins = _connection.Query<Objeto>("Select * from Objeto where Tipe=0 and Id not in (select IdObject from Has)");
        foreach(Objeto objeto in notowned_skins)
        {
            objeto.Owned = false;
        }

        var skins = new List<Objeto>();

        skins.AddRange(owned_skins);
        skins.AddRange(notowned_skins);

        
        return skins;
    }

    public List<Objeto> GetWeapons()
    {

        // Tipe 1 matches ObjectTipe.weapon's integer value.
        var owned_weapons = _connection.Query<Objeto>("Select * from Objeto where Tipe=1 and Id in (select IdObject from Has)");
        foreach(Objeto objeto in owned_weapons)
        {
            objeto.Owned = true;
        }

        var notowned_weapons = _connection.Query<Objeto>("Select * from Objeto where Tipe=1 and Id not in (select IdObject from Has)");
        foreach(Objeto objeto in notowned_weapons)
        {
            objeto.Owned = false;
        }

        var weapons = new List<Objeto>();

        weapons.AddRange(owned_weapons);
        weapons.AddRange(notowned_weapons);

        
          return weapons;
    }

    public Enemy GetBat()
    {
 
        // Looks up the fixed Id 1 and throws if that row is absent. GetSpider does the same with
        // Id 2.
        var bat = _connection.Query<Enemy>("select * from Enemy where Id=1")[0];
      
        return bat;
    }   

    public Enemy GetSpider()
    {

 
        var spider = _connection.Query<Enemy>("select * from Enemy where Id=2")[0];
      
        return spider;
    }  

    public List<Enemy> GetAllEnemies()
    {

        return _connection.Query<Enemy>("select * from Enemy");
    }   

    public List<Logro> GetLogros()
    {
        return _connection.Query<Logro>("select * from Logro order by Id");
    }

    public void UpdateLogro(int id,double progreso)
    {
        // Progress is stored as the given absolute value, not added to the old one. Done is set
        // only on exact equality with Total: with Total 10, progreso 10 marks Done, while 11
        // stores the progress and leaves Done unchanged.
        var logro = _connection.Query<Logro>("select * from Logro where Id=?", id)[0];
        if(logro.Total == progreso){
            _connection.Execute("update Logro set Progress=?,Done=1 where Id=?", progreso, id);
        }else{
            _connection.Execute("update Logro set Progress=? where Id=?", progreso, id);
        }
    }

    public bool GetLogroIsDone(int id)
    {
        var logro = _connection.Query<Logro>("select * from Logro where Id=?", id)[0];
        return logro.Done;
    }

    public Logro GetLogro(int id)
    {
        var logro = _connection.Query<Logro>("select * from Logro where Id=?", id)[0];
        return logro;
    }

    public void UpdateLogroUnit(int id)
    {
        var logro = GetLogro(id);
        // Adds one to the stored Progress but leaves Done alone. Marking completion needs
        // SetLogroDone or UpdateLogro.
        logro.Progress = logro.Progress + 1;
        _connection.Execute("update Logro set Progress=? where Id=?", logro.Progress, id);
    }

    public void SetLogroDone(int id){
        _connection.Execute("update Logro set Done=1 where Id=?", id);
    }

    public int countLogros(){
        // Counts the rows whose Done is true.
        return _connection.Table<Logro>().Where(x => x.Done == true).Count();
    }

    public void UpdateMusic(bool opcion)
    {
        // Booleans are written as 1 or 0. With no where clause, every Config row changes.
        if(opcion)  _connection.Execute("update Config set Music=1");
        else _connection.Execute("update Config set Music=0");
    }

    public void UpdateSound(bool opcion)
    {
        if(opcion)  _connection.Execute("update Config set Sound=1");
        else _connection.Execute("update Config set Sound=0");
    }

    public void UpdateText(bool opcion)
    {
        if(opcion)  _connection.Execute("update Config set Text=1");
        else _connection.Execute("update Config set Text=0");
    }

    public bool getMusic()
    {
        // Only the Music column is selected, so the mapped Config's other fields keep their
        // defaults. The first row decides the value.
        var music = _connection.Query<Config>("select Music from Config")[0].Music;
        return music;
    }

    public bool getText()
    {
        var text = _connection.Query<Config>("select Text from Config")[0].Text;
        return text;
    }
    public bool getSound()
    {
        var sound = _connection.Query<Config>("select Sound from Config")[0].Sound;
        return sound;
    }

    
}
