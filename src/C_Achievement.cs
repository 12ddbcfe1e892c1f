/*
 * Holds an achievement record: an id, an array of numeric values, an array of integer rewards, a
 * description and a reset flag. The public properties read and write private auto-properties that
 * the constructor fills.
 */
using UnityEngine;

public class C_Achievement
{
    //Constructor
    public C_Achievement(int _id, double[] _num, int[] _reward, string _desc, bool _isreset)
    {
       _ID = _id;
       // Arrays are stored by reference, so later changes to the caller's arrays show through Num
       // and Reward.
       _Num = _num;
       _Reward = _reward;
       _Desc = _desc;
       _isReset = _isreset;
    }

    //Variables
    private int _ID { get; set; }
    private double[] _Num { get; set; }
    private int[] _Reward { get; set; }
    private string _Desc { get; set; }
    private bool _isReset { get; set; }

    //Public accessor
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    public double[] Num
    {
        get { return _Num;}
        set { _Num = value; }
    }
    public int[] Reward
    {
        get { return _Reward;}
        set { _Reward = value; }
    }
    public string Desc
    {
        get { return _Desc;}
        set { _Desc = value; }
    }
    public bool isReset
    {
        get { return _isReset; }
        set { _isReset = value; }
    }
}
