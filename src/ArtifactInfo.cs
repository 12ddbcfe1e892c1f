/*
 * Holds one artifact's definition: id, name, description, level cap, bonus type, base damage and
 * effect values, and a cost coefficient and exponent. It does no calculation of its own; every
 * property is read-write and just returns or replaces its backing field.
 */
using UnityEngine;

public class ArtifactInfo
{
	private int _id;
	private string _name;
	private string _desc;
	private int _maxLevel;
	private string _bonusType;
	private double _bonusBaseDmg;
	private double _bonusBaseEffect;
	private double _costCoEff;
	private double _costExpo;
	
	/// <summary>
	/// Copies all nine arguments in order without checks, so null strings and zero or negative
	/// numbers are stored as given.
	/// </summary>
	public ArtifactInfo(int id, string name, string desc, int maxLevel, string bonusType, double bonusBaseDmg, double bonusBaseEffect, double costCoEff, double costExpo)
	{
		_id=id;
		_name=name;
		_desc=desc;
		_maxLevel=maxLevel;
		_bonusType=bonusType;
		_bonusBaseDmg=bonusBaseDmg;
		_bonusBaseEffect=bonusBaseEffect;
		_costCoEff=costCoEff;
		_costExpo=costExpo;
	}

	public int Id{
		get{ return _id;}
		set{ _id=value;}
	}
	
	public string Name{
		get{ return _name;}
		set{ _name=value;}
	}
	
	public string Desc{
		get{ return _desc;}
		set{ _desc=value;}
	}
	
	public int MaxLevel{
		get{ return _maxLevel;}
		set{ _maxLevel=value;}
	}
	
	public string BonusType{
		get{ return _bonusType;}
		set{ _bonusType=value;}
	}
	
	public double BonusBaseDmg{
		get{ return _bonusBaseDmg;}
		set{ _bonusBaseDmg=value;}
	}
	
	public double BonusBaseEffect{
		get{ return _bonusBaseEffect;}
		set{ _bonusBaseEffect=value;}
	}
	
	public double CostCoEff{
		get{ return _costCoEff;}
		set{ _costCoEff=value;}
	}
	
	public double CostExpo{
		get{ return _costExpo;}
		set{ _costExpo=value;}
	}
}
