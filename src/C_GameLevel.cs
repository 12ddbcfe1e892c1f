/*
 * Describes a game level by an integer id, an array of monster ids, a boss id and a background id,
 * all set through public properties after construction.
 */
using UnityEngine;

public class C_GameLevel
{
    private int _ID;
    private string[] _listMonster;
    private string _bossID;
    private string _bgID;

    //Constructor
    public C_GameLevel() {}



    //Getter
    public int ID
    {
        get { return _ID; }
        set { _ID = value;}
    }
    public string[] listMonster
    {
        get { return _listMonster;}
        set { _listMonster = value;}
    }
    public string bossID
    {
        get { return _bossID;}
        set { _bossID = value;}
    }
    public string bgID
    {
        get { return _bgID;}
        set { _bgID = value;}
    }
}
