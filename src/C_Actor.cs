/*
 * Plain record of three strings for an actor, filled through properties after the empty
 * constructor; each stays null until assigned.
 */
using UnityEngine;

public class C_Actor
{
    private string _ID;
    private string _Scale;
    private string _Name;

    //Constructor
    public C_Actor() {}

    public string ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    public string Scale
    {
        get { return _Scale; }
        set { _Scale = value; }
    }
    public string Name
    {
        get { return _Name; }
        set { _Name = value; }
    }
}
