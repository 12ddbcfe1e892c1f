/*
 * Holds the game's global state as public static fields: settings flags, stage counters,
 * currencies, bonus totals, player and hero state, artifacts and achievements, plus fixed tables
 * for artifacts, per-hero skills, skill costs and achievement goals. Every field is static, so all
 * scenes and scripts read and write the same values with no instance or setup call. Two writes
 * raise events through EventManager: assigning Gold, and adding achievement progress through
 * SetAchievmentProcess. ResetAllStatics restores stage, gold, player, hero and bonus values to
 * their starting values. It leaves currencies other than gold, settings, artifacts, achievements
 * and the fixed tables untouched.
 */
using UnityEngine;

/// <summary>
/// Never instantiated in the shown code. Every member is static, so a value written here stays in
/// place across scene loads until something overwrites it or ResetAllStatics resets it.
/// </summary>
public class GameStatic  {

	/// <summary>
	/// Settings kept as ints rather than bools. The shown initializers use only 0 and 1 for the
	/// flags. Nothing in ResetAllStatics touches this group, so these values survive a reset.
	/// </summary>
	public static int m_RemoveAds = 0;
	public static int m_FirstPurchase = 0;
	public static int m_Vip = 0;
	public static int m_Story = 0;
	/// <summary>
	/// m_Tutorial, m_Music and m_Sound start at 1, while the flags above them start at 0.
	/// </summary>
	public static int m_Tutorial = 1;
	public static int m_Music = 1;
	public static int m_Sound = 1;
	public static int m_GiftTime = 3600;
	/// <summary>
	/// Has no initializer, so C# gives it the default int value 0.
	/// </summary>
	public static int m_isRate;
    

	/// GAME PROPERTIES ///

	public static int Level = 0;
	/// <summary>
	/// MiniLevel starts at 1 while Level starts at 0. ResetAllStatics restores both to exactly
	/// these values, so any change to these starting values must be made in both places.
	/// </summary>
	public static int MiniLevel = 1;

	/// <summary>
	/// Backing store for the Gold property. Code inside this class that writes _Gold directly skips
	/// the gold-changed event, so other writes should go through Gold.
	/// </summary>
	private static double _Gold = 0;
	/// <summary>
	/// Dorayaki and Palladium are plain fields: changing them raises no event. ResetAllStatics does
	/// not clear them, so they survive a reset, unlike Gold.
	/// </summary>
	public static double Dorayaki = 0;
	public static double Palladium = 0;

	/// <summary>
	/// Running bonus totals. Each name after the "Bonus" prefix matches a type key used in
	/// skillsInfo, for example "AllBossDamage" and BonusAllBossDamage. The "Evolve" key has no
	/// matching field. ResetAllStatics sets all nine fields back to 0.
	/// </summary>
	public static float BonusThisHeroDamage = 0f;
	public static float BonusAllDamage = 0f;
	public static float BonusAllBossDamage = 0f;
	public static float BonusTapDamagePassive = 0f;
	public static float BonusTapDamageFromDPS = 0f;
	public static float BonusCritDamagePassive = 0f;
	public static float BonusCritChance = 0f;
	public static float BonusGoldAll = 0f;
	public static float BonusGoldTreasurePassive = 0f;

	/// <summary>
	/// A double holds the very large amounts used elsewhere here, such as the 1E126 gold
	/// achievement goal, far beyond the range of int or long.
	/// </summary>
	public static double Gold {
		get { return _Gold; }
		// The setter fires on every assignment, even when the value is unchanged. A compound
		// update such as Gold += 5 reads the old value through the getter and then fires the event
		// once.
		set {
			_Gold = value;
			// The value is stored before the event fires, so listeners that read Gold see the new
			// amount.
			EventManager.FireOnGoldChanged (); } }

	/// PLAYER PROPERTIES ///

	public static int PlayerLevel = 1;
	/// <summary>
	/// Six Vector4 entries in which only z is non-zero at start (140, 7, 17, 150, 70, 15).
	/// ResetAllStatics builds a new array with these same values. Code that kept a reference to the
	/// old array does not see the reset, and the two sets of literals must be kept equal by hand.
	/// </summary>
	public static Vector4[] PlayerSkinProperty
	 = new Vector4[]
	{new Vector4(0,0,140,0),                                    
	new Vector4(0,0,7,0),                                       
	new Vector4(0,0,17,0),                                      
	new Vector4(0,0,150,0),                                      
	new Vector4(0,0,70,0),
	new Vector4(0,0,15,0)};
	 
	/// <summary>
	/// Not touched by ResetAllStatics, so a changed value stays in place after a reset.
	/// </summary>
	public static float PlayerCritChance = 0.02f;

	/// HEROES PROPERTIES ///

	public static readonly string[] HeroesName = new string[]
	{"Doraemon",
		"Justice Rope",
		"Black Belt",
		"Ultrasonic Machine",
		"Computer Pencil",
		"Ninjutsu Skills",
		"Magic Hands",
		"Chaien",
		"Small Light",
		"Gladiator Armor",
		"Super Gloves",
		"Voice Thickener",
		"Golden Bat",
		"Ace Cap",
		"Xeko",
		"Wolfman Cream",
		"Invisible Insect",
		"Hard Sauce",
		"New Year's Money Pocket",
		"Evolution-Degeneration Beam",
		"Invisible Cape",
		"Xuka",
		"Floating Crarf",
		"Mind Perf ume",
		"Super Powers Cap",
		"ESP Box",
		"Spiritcaller Bracelet",
		"CheerLeader Goves"};

	/// <summary>
	/// Has 30 entries, two more than the 28 names in HeroesName. ResetAllStatics rebuilds this
	/// array with HeroesName.Length + 2 entries. Adding a name therefore lengthens the array after
	/// a reset, while the initializer here still gives 30 at startup.
	/// </summary>
	public static Vector3[] HeroStatic
	 = new Vector3[]{
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0),
		new Vector3(0,0,0)
	};

	/// VIP PROPERTIES ///

	public static float[] VipProperty =
		new float[]
	{ 1,
		1,
		1,
		1,
		1.1f,
		1
	     };

	/// ACHIEVEMENT ///

	public static int[] AchievmentLevel = new int[14];
	/// <summary>
	/// Sized 14 to line up with the 14 entries of achievementInfo (IDs 101 to 114) and the 14
	/// entries of AchievmentLevel. A double is needed because goals reach 1E174. ResetAllStatics
	/// does not clear it.
	/// </summary>
	public static double[] AchievmentProcess = new double[14];

	/// <summary>
	/// Adds to the stored progress rather than replacing it, so a negative valueChange lowers it.
	/// For example, progress 90 followed by a call with 15 gives 105. An index outside 0 to 13
	/// throws IndexOutOfRangeException before the event fires. Each call fires
	/// FireOnAchievmentChanged exactly once.
	/// </summary>
	public static void SetAchievmentProcess (int index, double valueChange) {
		AchievmentProcess[index] += valueChange;
		// Fired after the add, so listeners read the updated total.
		EventManager.FireOnAchievmentChanged();
	}

	/// ARTIFACT ///

	public static Vector3[] Artifacts =
	 new Vector3[]
		{new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
			new Vector3(0,0,0),
		};

	/// <summary>
	/// 29 definitions whose first argument runs 0 to 28 in order, equal to each entry's array
	/// index, and matching the 29 entries of Artifacts. Descriptions use {1} and {2} placeholders.
	/// Templates whose second value is negative, such as Aladdin's Lamp with -1.0 or Snow Wand with
	/// -0.02, leave out the leading "+" before {2}, so the minus sign comes from the value itself.
	/// </summary>
	public static ArtifactInfo[] ArtifactInfo = 
		new ArtifactInfo[]{

		new ArtifactInfo(0,"Small Clown","+{1}% All Damage\n+{2}% Monster Gold",
			30,"102",0.5,0.1,0.7,2.0),

		new ArtifactInfo(1,"VIP Credit Card","+{1}% All Damage\n+{2}% House Block Duration",
			10,"1",0.7,0.1,0.7,1.7),

		new ArtifactInfo(2,"Soda Sugar","+{1}% All Damage\n+{2}% Critical Damage",
			20,"12",0.3,0.2,0.7,1.7),

		new ArtifactInfo(3,"Elf Potion","+{1}% All Damage\n+{2}% DPS",
			30,"4",0.1,0.05,0.6,2.5),

		new ArtifactInfo(4,"Mushroom","+{1}% All Damage\n+{2}% Space Glue Duration",
			10,"1",0.7,0.1,0.5,1.7),

		new ArtifactInfo(5,"Aladdin's Lamp","+{1}% All Damage\n{2}% Monsters Each Stage ",
			5,"5",3.0,-1.0,0.5,3.0),

		new ArtifactInfo(6,"Wood Plane","+{1}% All Damage\n+{2}% Tap Damage ",
			20,"3",0.3,0.05,0.5,1.7),

		new ArtifactInfo(7,"Love Band-Aid","+{1}% All Damage\n{2}% Revive Time",
			10,"6",0.7,-0.05,1.0,2.2),

		new ArtifactInfo(8,"Eternal Heart","+{1}% All Damage\n{2}% Boss Life",
			20,"8",0.3,-0.02,0.5,2.0),

		new ArtifactInfo(9,"Magician's hat","+{1}% All Damage\n+{2}% Boss Gold ",
			30,"103",0.6,1.0,0.7,1.5),

		new ArtifactInfo(10,"Liquid Shadow","+{1}% All Damage\n+{2}% Shadow Cutting Duration ",
			10,"1",0.7,0.1,0.5,1.7),

		new ArtifactInfo(11,"Powerful Battery","+{1}% All Damage\n+{2}% Hustler Duration ",
			10,"1",0.7,0.1,0.5,1.7),

		new ArtifactInfo(12,"Ring of Wealth","+{1}% All Damage\n+{2}% Chance for 10x Gold",
			30,"104",0.3,0.01,0.7,1.7),

		new ArtifactInfo(13,"Magic Book","+{1}% All Damage\n+{2}% Bonus Palladium from Evolution",
			20,"13",0.3,0.05,0.7,2.0),

		new ArtifactInfo(14,"Magic Miso","+{1}% All Damage\n+{2}% Momotaro Dango Duration ",
			10,"1",0.7,0.1,0.5,1.7),

		new ArtifactInfo(15,"Whetstone","+{1}% All Damage\n{2}% Shadow Cutting Cool Down",
			10,"2",0.7,-0.05,0.5,1.7),

		new ArtifactInfo(16,"Prince's Sword","+{1}% All Damage\n+{2}% Critical Chance ",
			30,"11",0.3,0.02,0.5,2),

		new ArtifactInfo(17,"Metal Detector","+{1}% All Damage\n+{2}% Gold Collection ",
			30,"105",0.3,0.05,0.7,2.0),

		new ArtifactInfo(18,"Snow Wand","+{1}% All Damage\n{2}% Upgrade Cost",
			30,"10",0.3,-0.02,0.5,1.7),

		new ArtifactInfo(19,"Pumpkin Car","+{1}% All Damage\n+{2}% Gold While Playing ",
			30,"106",0.4,0.15,0.5,1.8),

		new ArtifactInfo(20,"Super Lube","+{1}% All Damage\n{2}% Hustler Cool Down",
			10,"2",0.7,-0.05,0.5,1.7),

		new ArtifactInfo(21,"Elf Bread","+{1}% All Damage\n{2}% Space Glue Cool Down",
			10,"2",0.7,-0.05,0.4,1.5),

		new ArtifactInfo(22,"Sleep Spindles","+{1}% All Damage\n+{2}% Boss Time",
			10,"9",0.3,0.1,0.5,1.7),

		new ArtifactInfo(23,"Prince clothing","+{1}% All Damage\n{2}% Hero Death Chance ",
			10,"7",0.7,-0.05,1.0,2.2),

		new ArtifactInfo(24,"Recovery Salve","+{1}% All Damage\n{2}% Momotaro Dango Cool Down ",
			10,"2",0.7,-0.05,0.5,1.7),

		new ArtifactInfo(25,"Steam Engine","+{1}% All Damage\n{2}% Air Cannon Cool Down",
			10,"2",0.7,-0.05,0.3,1.5),

		new ArtifactInfo(26,"Treasure Mole","+{1}% All Damage\n+{2}% Treasure Box Chance ",
			30,"101",0.4,0.2,1.0,1.5),

		new ArtifactInfo(27,"Customer Card","+{1}% All Damage\n{2}% House Block Cool Down",
			10,"2",0.7,-0.05,0.7,1.7),

		new ArtifactInfo(28,"Treasure Hunt","+{1}% All Damage\n+{2}% Gold Treasure Box Chance ",
			5,"107",0.4,0.2,1.0,1.5)
		};


	/// BOUGHT SKILLS ///

	public static SkillsInfo[][] skillsInfo =
		new SkillsInfo[][]
		{new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",0.5f,10),
			new SkillsInfo("","ThisHeroDamage",1.0f,25),
			new SkillsInfo("","AllDamage",0.1f,50),
			new SkillsInfo("","CritDamagePassive",0.1f,100),
			new SkillsInfo("","ThisHeroDamage",10f,200),
			new SkillsInfo("","AllDamage",0.25f,400),
			new SkillsInfo("","ThisHeroDamage",100f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		////////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","TapDamagePassive",0.05f,10),
			new SkillsInfo("","ThisHeroDamage",1f,25),
			new SkillsInfo("","ThisHeroDamage",10f,50),
			new SkillsInfo("","TapDamageFromDPS",0.004f,100),
			new SkillsInfo("","AllDamage",0.1f,200),
			new SkillsInfo("","GoldAll",0.1f,400),
			new SkillsInfo("","ThisHeroDamage",100f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		/////////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",1.5f,10),
			new SkillsInfo("","GoldAll",0.1f,25),
			new SkillsInfo("","AllDamage",0.1f,50),
			new SkillsInfo("","TapDamageFromDPS",0.004f,100),
			new SkillsInfo("","GoldTreasurePassive",0.2f,200),
			new SkillsInfo("","CritChance",0.01f,400),
			new SkillsInfo("","AllDamage",0.3f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		///////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",1f,10),
			new SkillsInfo("","ThisHeroDamage",8f,25),
			new SkillsInfo("","TapDamageFromDPS",0.004f,50),
			new SkillsInfo("","ThisHeroDamage",5,100),
			new SkillsInfo("","CritDamagePassive",0.05f,200),
			new SkillsInfo("","AllDamage",0.2f,400),
			new SkillsInfo("","GoldTreasurePassive",0.2f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		/////////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",3f,10),
			new SkillsInfo("","GoldAll",0.1f,25),
			new SkillsInfo("","TapDamageFromDPS",0.004f,50),
			new SkillsInfo("","GoldAll",0.15f,100),
			new SkillsInfo("","GoldTreasurePassive",0.2f,200),
			new SkillsInfo("","TapDamagePassive",0.05f,400),
			new SkillsInfo("","ThisHeroDamage",100,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		////////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",2f,10),
			new SkillsInfo("","ThisHeroDamage",7f,25),
			new SkillsInfo("","AllDamage",0.1f,50),
			new SkillsInfo("","AllDamage",0.2f,100),
			new SkillsInfo("","CritDamagePassive",0.05f,200),
			new SkillsInfo("","CritChance",0.02f,400),
			new SkillsInfo("","ThisHeroDamage",100f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		/////////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",2f,10),
			new SkillsInfo("","AllBossDamage",0.05f,25),
			new SkillsInfo("","AllBossDamage",0.07f,50),
			new SkillsInfo("","ThisHeroDamage",6f,100),
			new SkillsInfo("","TapDamagePassive",0.05f,200),
			new SkillsInfo("","GoldTreasurePassive",0.2f,400),
			new SkillsInfo("","AllDamage",0.3f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		///////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",2f,10),
			new SkillsInfo("","AllDamage",0.1f,25),
			new SkillsInfo("","TapDamageFromDPS",0.004f,50),
			new SkillsInfo("","GoldAll",0.15f,100),
			new SkillsInfo("","GoldTreasurePassive",0.2f,200),
			new SkillsInfo("","ThisHeroDamage",19,400),
			new SkillsInfo("","AllDamage",0.2f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		//////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",1.5f,10),
			new SkillsInfo("","AllBossDamage",0.05f,25),
			new SkillsInfo("","AllDamage",0.3f,50),
			new SkillsInfo("","CritDamagePassive",0.05f,100),
			new SkillsInfo("","ThisHeroDamage",50f,200),
			new SkillsInfo("","AllDamage",0.25f,400),
			new SkillsInfo("","ThisHeroDamage",100f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		/////////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",1.5f,10),
			new SkillsInfo("","CritChance",0.01f,25),
			new SkillsInfo("","AllBossDamage",0.05f,50),
			new SkillsInfo("","GoldAll",0.15f,100),
			new SkillsInfo("","GoldTreasurePassive",0.2f,200),
			new SkillsInfo("","GoldTreasurePassive",0.25f,400),
			new SkillsInfo("","AllDamage",0.15f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		////////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",2f,10),
			new SkillsInfo("","ThisHeroDamage",7.5f,25),
			new SkillsInfo("","TapDamagePassive",0.05f,50),
			new SkillsInfo("","TapDamageFromDPS",0.004f,100),
			new SkillsInfo("","GoldAll",0.15f,200),
			new SkillsInfo("","CritChance",0.01f,400),
			new SkillsInfo("","ThisHeroDamage",38,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		/////////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",2.5f,10),
			new SkillsInfo("","AllDamage",0.1f,25),
			new SkillsInfo("","AllBossDamage",0.05f,50),
			new SkillsInfo("","CritDamagePassive",0.05f,100),
			new SkillsInfo("","TapDamageFromDPS",0.004f,200),
			new SkillsInfo("","TapDamagePassive",0.05f,400),
			new SkillsInfo("","GoldAll",0.2f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		///////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",1.5f,10),
			new SkillsInfo("","ThisHeroDamage",8.5f,25),
			new SkillsInfo("","TapDamagePassive",0.05f,50),
			new SkillsInfo("","AllDamage",0.2f,100),
			new SkillsInfo("","AllDamage",0.3f,200),
			new SkillsInfo("","CritDamagePassive",0.05f,400),
			new SkillsInfo("","ThisHeroDamage",15f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		//////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",2f,10),
			new SkillsInfo("","ThisHeroDamage",8f,25),
			new SkillsInfo("","TapDamageFromDPS",0.004f,50),
			new SkillsInfo("","ThisHeroDamage",4,100),
			new SkillsInfo("","GoldAll",0.1f,200),
			new SkillsInfo("","CritDamagePassive",0.1f,400),
			new SkillsInfo("","GoldAll",0.2f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		///////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",3f,10),
			new SkillsInfo("","AllDamage",0.4f,25),
			new SkillsInfo("","AllBossDamage",0.05f,50),
			new SkillsInfo("","CritChance",0.02f,100),
			new SkillsInfo("","CritDamagePassive",0.15f,200),
			new SkillsInfo("","GoldTreasurePassive",0.2f,400),
			new SkillsInfo("","ThisHeroDamage",100f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		////////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",3.5f,10),
			new SkillsInfo("","GoldTreasurePassive",0.25f,25),
			new SkillsInfo("","GoldAll",0.2f,50),
			new SkillsInfo("","AllBossDamage",0.05f,100),
			new SkillsInfo("","AllBossDamage",0.07f,200),
			new SkillsInfo("","AllDamage",0.15f,400),
			new SkillsInfo("","AllDamage",0.2f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		///////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",1.5f,10),
			new SkillsInfo("","ThisHeroDamage",9f,25),
			new SkillsInfo("","GoldAll",0.1f,50),
			new SkillsInfo("","GoldAll",0.1f,100),
			new SkillsInfo("","TapDamagePassive",0.1f,200),
			new SkillsInfo("","CritDamagePassive",0.1f,400),
			new SkillsInfo("","GoldAll",0.25f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		//////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",4f,10),
			new SkillsInfo("","ThisHeroDamage",5f,25),
			new SkillsInfo("","AllBossDamage",0.05f,50),
			new SkillsInfo("","ThisHeroDamage",4.5f,100),
			new SkillsInfo("","TapDamagePassive",0.05f,200),
			new SkillsInfo("","GoldTreasurePassive",0.2f,400),
			new SkillsInfo("","AllDamage",0.15f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		///////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",2f,10),
			new SkillsInfo("","ThisHeroDamage",10f,25),
			new SkillsInfo("","TapDamageFromDPS",0.005f,50),
			new SkillsInfo("","TapDamagePassive",0.05f,100),
			new SkillsInfo("","AllDamage",0.1f,200),
			new SkillsInfo("","GoldAll",0.1f,400),
			new SkillsInfo("","AllDamage",0.1f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		//////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",2.5f,10),
			new SkillsInfo("","ThisHeroDamage",6f,25),
			new SkillsInfo("","CritDamagePassive",0.2f,50),
			new SkillsInfo("","ThisHeroDamage",4.5f,100),
			new SkillsInfo("","TapDamageFromDPS",0.004f,200),
			new SkillsInfo("","TapDamagePassive",0.1f,400),
			new SkillsInfo("","GoldAll",0.1f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		//////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",2f,10),
			new SkillsInfo("","TapDamagePassive",0.05f,25),
			new SkillsInfo("","AllDamage",0.3f,50),
			new SkillsInfo("","CritChance",0.02f,100),
			new SkillsInfo("","AllDamage",0.1f,200),
			new SkillsInfo("","GoldTreasurePassive",0.2f,400),
			new SkillsInfo("","ThisHeroDamage",100f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		//////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",2.5f,10),
			new SkillsInfo("","ThisHeroDamage",7.5f,25),
			new SkillsInfo("","AllDamage",0.1f,50),
			new SkillsInfo("","ThisHeroDamage",5,100),
			new SkillsInfo("","AllDamage",0.2f,200),
			new SkillsInfo("","CritDamagePassive",0.3f,400),
			new SkillsInfo("","AllDamage",0.2f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		//////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",2f,10),
			new SkillsInfo("","ThisHeroDamage",8f,25),
			new SkillsInfo("","TapDamageFromDPS",0.004f,50),
			new SkillsInfo("","CritDamagePassive",0.2f,100),
			new SkillsInfo("","TapDamagePassive",0.1f,200),
			new SkillsInfo("","CritChance",0.02f,400),
			new SkillsInfo("","ThisHeroDamage",100,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		//////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",2f,10),
			new SkillsInfo("","ThisHeroDamage",5f,25),
			new SkillsInfo("","ThisHeroDamage",15f,50),
			new SkillsInfo("","GoldAll",0.15f,100),
			new SkillsInfo("","GoldTreasurePassive",0.2f,200),
			new SkillsInfo("","ThisHeroDamage",90f,400),
			new SkillsInfo("","AllDamage",0.15f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		//////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","TapDamagePassive",2.2f,10),
			new SkillsInfo("","TapDamagePassive",0.05f,25),
			new SkillsInfo("","TapDamageFromDPS",0.004f,50),
			new SkillsInfo("","AllDamage",0.1f,100),
			new SkillsInfo("","GoldAll",0.15f,200),
			new SkillsInfo("","CritChance",0.2f,400), 
			new SkillsInfo("","ThisHeroDamage",150,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		//////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",3.5f,10),
			new SkillsInfo("","ThisHeroDamage",6.5f,25),
			new SkillsInfo("","TapDamageFromDPS",0.004f,50),
			new SkillsInfo("","AllBossDamage",0.05f,100),
			new SkillsInfo("","AllDamage",0.1f,200),
			new SkillsInfo("","AllBossDamage",0.05f,400),
			new SkillsInfo("","GoldAll",0.12f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		//////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",3f,10),
			new SkillsInfo("","ThisHeroDamage",7f,25),
			new SkillsInfo("","AllDamage",0.1f,50),
			new SkillsInfo("","AllBossDamage",0.1f,100),
			new SkillsInfo("","CritChance",0.02f,200),
			new SkillsInfo("","CritDamagePassive",0.3f,400),
			new SkillsInfo("","GoldTreasurePassive",0.2f,800),
			new SkillsInfo("","Evolve",0,1000)
		},
		//////////////////////////////////////////
		new SkillsInfo[]{
			new SkillsInfo("","ThisHeroDamage",3.5f,10),
			new SkillsInfo("","AllDamage",0.01f,25),
			new SkillsInfo("","ThisHeroDamage",4f,50),
			new SkillsInfo("","ThisHeroDamage",6,100),
			new SkillsInfo("","CritDamagePassive",0.2f,200),
			new SkillsInfo("","CritChance",0.03f,400),
			new SkillsInfo("","AllDamage",0.15f,800),
			new SkillsInfo("","Evolve",0,1000)
		}};
	/////////////////////////////////////////////


	private static double K = 1E3;     //1 000
	/// <summary>
	/// Scale constants used only to write the SkillCost literals compactly. Each one is 1000 times
	/// the one before it, starting from K = 1E3. For example, 2.78*K = 2,780 and 295.69*M =
	/// 295,690,000. Being private, they are not reachable outside this class.
	/// </summary>
	private static double M = 1E6;     //1 000 000
	private static double B = 1E9;     //1 000 000 000
	private static double T = 1E12;    //1 000 000 000 000 
	private static double AA = 1E15;   //1 * 10 ^ 15
	private static double BB = 1E18;   //1 * 10 ^ 18
	private static double CC = 1E21;   //1 * 10 ^ 21
	private static double DD = 1E24;   //1 * 10 ^ 24
	private static double EE = 1E27;   //1 * 10 ^ 27
	private static double FF = 1E30;   //1 * 10 ^ 30
	private static double GG = 1E33;   //1 * 10 ^ 33
	private static double HH = 1E36;   //1 * 10 ^ 36
	private static double II = 1E39;   //1 * 10 ^ 39 
	private static double JJ = 1E42;   //1 * 10 ^ 42
	private static double KK = 1E45;   //1 * 10 ^ 45
	private static double LL = 1E48;   //1 * 10 ^ 48 
	private static double MM = 1E51;   //1 * 10^ 51
	private static double NN = 1E54;   //1 * 10 ^ 54
	private static double OO = 1E57;   //1 * 10 ^ 57
	private static double PP = 1E60;   //1 * 10 ^ 60
	private static double QQ = 1E63;   //1 * 10^63
	private static double RR = 1E66;   //1 * 10^66
	private static double SS = 1E69;   //1 * 10 ^ 69
	private static double TT = 1E72;   //1 * 10 ^ 72
	private static double UU = 1E75;   //1 * 10^ 75
	private static double VV = 1E78;   //1 * 10^78
	private static double WW = 1E81;   //1 * 10^81
	private static double XX = 1E84;  //1 * 10 ^ 84 
	private static double YY = 1E87;  //1 * 10 ^87
	/// <summary>
	/// ZZ = 1E90 is the largest named scale. SkillCost entries above it are written as plain
	/// exponent literals, for example 1.26e96.
	/// </summary>
	private static double ZZ = 1E90;  //1 * 10 ^ 90

	/// <summary>
	/// A jagged array of six rows whose lengths differ: 22, 34, 24, 30, 25 and 24. Loops must use
	/// each row's own Length. Within a row every entry is a roughly constant multiple of the one
	/// before it. In row 1, 103.73*K = 103,730, and the next entry, 143.46*M, is about 1,383 times
	/// larger. The first entry of rows 2 to 5 is close to entries 1 to 4 of row 1; for example, row
	/// 2 starts at 143.46*M.
	/// </summary>
	public static double[][] SkillCost =               //Skill Cost of all heros
	new double[][]{
		new double[]{

			2.78*K, 295.69*M,31.34*T, 3.32*BB, 352.99*CC,
			37.34*EE, 3.95*GG,419.74*HH, 44.49*JJ, 4.71*LL,
			500.10*MM, 53.01*OO, 5.62*QQ, 595.84*RR, 63.16*TT,
			6.69*VV, 709.91*WW, 75.25 *YY, 7.98e93, 8.46e98,
			8.97e103, 9.51e108
		},

		new double[]{

			103.73*K, 143.46*M, 198.42*B, 274.43*T, 379.57*AA,
			524.99*BB, 726.10*CC, 1.00*EE, 1.38*FF, 1.92*GG,
			2.65*HH, 3.67*II, 5.08*JJ, 7.02*KK, 9.72*LL,
			13.44*MM, 18.59*NN, 25.72*OO, 35.57*PP, 49.20*QQ,
			68.05*RR, 94.12*SS, 130.18*TT, 180.06*UU, 249.04*VV,
			344.44*WW, 476.39*XX, 658.89*YY, 911.30*ZZ, 1.26e96,
			1.74e99, 2.41e102, 3.33e105, 4.61e108
		},

		new double[]{
	
			143.46*M, 3.58*T, 89.35*AA, 2.23*CC, 55.65*DD,
			1.38*FF, 43.66*GG, 865.11*HH, 21.59*JJ, 538.82*KK,
			18.44*MM, 335.6*NN, 8.37*PP, 209.02*QQ, 5.21*SS,
			130.18*TT, 3.24*VV, 81.08*WW, 2.02*YY, 50.5*ZZ,
			1.26e96, 3.15e100, 7.85e104, 1.96e109
		},

		new double[]{

			198.43*B, 565.63*T, 1.61*BB, 4.59*CC, 13.1*DD,
			37.34*EE, 106.46*FF, 303.48*GG, 865.11*HH, 2.46*JJ,
			7.02*KK, 20.03*LL, 57.12*MM, 162.88*NN, 464.16*OO,
			1.32*QQ, 3.77*RR, 10.75*SS, 30.64*TT, 87.36*UU,
			249.04*VV, 709.94*WW, 2.02*YY, 5.76*ZZ, 1.64e94,
			4.69e97, 1.34e101, 3.81e104, 1.09e108, 3.1e111
		},

		new double[]{

			274.44*T, 3.32*BB, 40.24*CC, 487.26*DD, 5.9*FF,
			71.44*GG, 865.11*HH, 10.47*JJ, 126.84*KK, 1.53*MM,
			18.59*NN, 225.2*OO, 2.72*QQ, 33.02*RR, 399.84*SS,
			4.84*UU, 58.62*VV, 709.91*WW, 8.59*YY, 104.09*ZZ,
			1.26e96, 1.53e100, 1.85e104, 2.24e108, 2.71e112
		},

		new double[]{

			379.58*AA, 4.59*CC, 55.65*DD, 673.92*EE, 8.16*GG,
			98.81*HH, 1.19*JJ, 14.48*KK, 175.43*LL, 2.12*NN,
			25.72*OO, 311.48*PP, 3.77*RR, 45.67*SS, 553.02*TT,
			6.69*VV, 81.08*WW, 981.86*XX, 11.88*ZZ, 1.44e95,
			1.74e99, 2.11e103, 2.56e107 , 3.1e111
		}

	};

	/// <summary>
	/// Fourteen achievements with IDs 101 to 114, in the same order as the AchievmentProcess and
	/// AchievmentLevel indices. Each has five ascending goals and the same five rewards, 25, 50,
	/// 100, 150 and 200. Goals are doubles because they range from 1 up to 1E174. The 5000000000
	/// goal of ID 114 is beyond int range and is converted to double. Descriptions use a {1}
	/// placeholder, and the last argument is false for every entry.
	/// </summary>
	public static C_Achievement[] achievementInfo =                         //Init achievements
		new C_Achievement[]{
			new C_Achievement (
				101,                                                        //ID
				new double[]{100,1000,10000,100000,1000000},                //values
				new int[]{25,50,100,150,200},                               //Dorram present per level
				"Kill {1} Monsters",                                        //description
				false
			),
			new C_Achievement (
				102,
				new double[]{1000000,1E17,1E30,1E80,1E126},
				new int[]{25,50,100,150,200},
				"Collect {1} Gold",
				false
			),
			new C_Achievement (
				103,
				new double[]{50,100,150,500,1500},
				new int[]{25,50,100,150,200},
				"Reach {1} Stage",
				false
			),
			new C_Achievement (
				104,
				new double[]{5,50,500,5000,50000},
				new int[]{25,50,100,150,200},
				"Collect {1} Palladium",
				false
			),
			new C_Achievement (
				105,
				new double[]{2,6,12,20,30},
				new int[]{25,50,100,150,200},
				"Own {1} Artifacts",
				false
			),
			new C_Achievement (
				106,
				new double[]{10000000,1E16,1E25,1E97,1E174},
				new int[]{25,50,100,150,200},
				"Reach {1} Hero DPS",
				false
			),
			new C_Achievement (
				107,
				new double[]{10,100,1000,10000,100000},
				new int[]{25,50,100,150,200},
				"Kill {1} Bosses",
				false
			),
			new C_Achievement (
				108,
				new double[]{1000,100000,1000000,10000000,100000000},
				new int[]{25,50,100,150,200},
				"Tap {1} Times",
				false
			),
			new C_Achievement (
				109,
				new double[]{1,5,25,125,625},
				new int[]{25,50,100,150,200},
				"Prestige {1} Time(s)",
				false
			),
			new C_Achievement (
				110,
				new double[]{200,2000,5000,20000,50000},
				new int[]{25,50,100,150,200},
				"Level Up Heroes {1} Times",
				false
			),
			new C_Achievement (
				111,
				new double[]{10,100,1000,10000,100000},
				new int[]{25,50,100,150,200},
				"Open {1} Chests",
				false
			),
			new C_Achievement (
				112,
				new double[]{5,50,500,5000,50000},
				new int[]{25,50,100,150,200},
				"Get {1} Doreami Presents",
				false
			),
			new C_Achievement (
				113,
				new double[]{3,30,300,3000,30000},
				new int[]{25,50,100,150,200},
				"Use Jump Attack {1} times",
				false
			),
			new C_Achievement (
				114,
				new double[]{50,5000,500000,50000000,5000000000},
				new int[]{25,50,100,150,200},
				"Get {1} Critical Hits",
				false
			)
		};

	/// <summary>
	/// Resets progress but not everything. Stage counters, Gold, PlayerLevel, skins, hero state and
	/// all nine bonus totals are restored. Dorayaki, Palladium, the m_ settings, VipProperty,
	/// PlayerCritChance, Artifacts and the achievement arrays keep their values. The order matters
	/// to listeners, as noted at the Gold step.
	/// </summary>
	public static void ResetAllStatics () {
		Level = 0;
		MiniLevel = 1;
		// Goes through the Gold property, so the gold-changed event fires here. At that moment
		// PlayerLevel, skins, HeroStatic and the bonuses still hold their values from before the
		// reset.
		Gold = 0;
		PlayerLevel = 1;
		// Replaces the array instead of overwriting its elements, so the values here must stay
		// equal to the initializer of PlayerSkinProperty.
		PlayerSkinProperty = new Vector4[]
		{new Vector4(0,0,140,0),
		new Vector4(0,0,7,0),
		new Vector4(0,0,17,0),
		new Vector4(0,0,150,0),
		new Vector4(0,0,70,0),
		new Vector4(0,0,15,0)};
		// With the current 28 names this gives 28 + 2 = 30 entries, the same count the field
		// initializer creates.
		HeroStatic = new Vector3[HeroesName.Length + 2];
		for (int i = 0; i < HeroStatic.Length; i++) {
			// Elements of a new Vector3 array already start at zero, and the loop sets each one to
			// zero again explicitly.
			HeroStatic[i] = new Vector3(0,0,0);
		}
		// The bonus totals are cleared last, after the gold-changed event has already fired at the
		// Gold step.
		BonusThisHeroDamage = 0f;
		BonusAllDamage = 0f;
		BonusAllBossDamage = 0f;
		BonusTapDamagePassive = 0f;
		BonusTapDamageFromDPS = 0f;
		BonusCritDamagePassive = 0f;
		BonusCritChance = 0f;
		BonusGoldAll = 0f;
		BonusGoldTreasurePassive = 0f;
	}
}
