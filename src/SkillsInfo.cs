/*
 * Stores one skill's name, bonus type, magnitude and required level; the constructor copies them
 * and each property reads or replaces its field without checks.
 */
using UnityEngine;

public class SkillsInfo
{
	private string name;
	private string bonusType;
	private float magnitude;
	private int reqLevel;

	public SkillsInfo(string _name, string _bonusType, float _magnitude, int _reqLevel)
	{
		name=_name;
		bonusType=_bonusType;
		magnitude=_magnitude;
		reqLevel=_reqLevel;
	}

	public string Name{
		get{ return name;}
		set{ name=value;}
	}

	public string BonusType{
		get{ return bonusType;}
		set{ bonusType=value;}
	}

	public float Magnitude{
		get{ return magnitude;}
		set{ magnitude=value;}
	}

	public int ReqLevel{
		get{ return reqLevel;}
		set{ reqLevel=value;}
	}
}
