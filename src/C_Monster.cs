/*
 * Holds a monster's string id and boss id, both null until set through their properties.
 */
using UnityEngine;

public class C_Monster
{
    private string _ID;
    private string _bossID;

    //Constructor
    public C_Monster() {}



    //Getter
    public string ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    public string bossID
    {
        get { return _bossID;}
        set { _bossID = value;}
    }
}
