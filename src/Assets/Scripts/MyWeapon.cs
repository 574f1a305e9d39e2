/*
 * Holds one weapon's name, id, type, attack and score figures plus public equip, lock and new
 * flags, as a plain data class with pass-through properties and no game logic.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// With Unity's serializer only the public fields here, such as icon, isPutOn and islock, are
/// saved; the private stat fields are skipped.
/// </summary>
[System.Serializable]
public class MyWeapon  {

	private string weaponName;
	private int weaponId;
	public  int  icon;
	public bool isPutOn;
	public int PutOnID;
	public int  weaponShowType;
	private int weaponType;
	private int weaponAtk;
	private double weaponCrit;
	private double weaponCritAtk;
	private double weaponComboAtk;
	private double weapon100Atk;
	private double weapon1000Atk;
	private int weaponScore;

	public bool islock;
	public bool isNew;

	// Use this for initialization
	public MyWeapon () {
	
	}

	/// <summary>
	/// The float stats widen into double fields, so 0.1f is stored as about 0.10000000149; icon,
	/// isPutOn, PutOnID, weaponShowType, islock and isNew keep their defaults.
	/// </summary>
	public MyWeapon (string name,int id, int type,int Atk,float Crit,float CritAtk,float ComboAtk,float m100Atk,float m1000Atk,int score) {
	

		this.weaponName = name;

		this.weaponId = id;

		this.weaponType = type;

		this.weaponAtk = Atk;

		this.weaponCrit = Crit;

		this.weaponCritAtk = CritAtk;  

		this.weaponComboAtk = ComboAtk;

		this.weapon100Atk = m100Atk;

		this.weapon1000Atk = m1000Atk;

		this.weaponScore = score;
	}
			
	/// <summary>
	/// Every property below reads and writes its field directly with no checks, so negative or zero
	/// values are stored as given.
	/// </summary>
	public string WeaponName {
		get {
			return weaponName;
		}
		set {
			weaponName = value;
		}
	}

	public int WeaponAtk {
		get {
			return weaponAtk;
		}
		set {
			weaponAtk = value;
		}
	}

	public double WeaponCrit {
		get {
			return weaponCrit;
		}
		set {
			weaponCrit = value;
		}
	}

	public double WeaponCritAtk {
		get {
			return weaponCritAtk;
		}
		set {
			weaponCritAtk = value;
		}
	}

	public double WeaponComboAtk {
		get {
			return weaponComboAtk;
		}
		set {
			weaponComboAtk = value;
		}
	}

	public double Weapon100Atk {
		get {
			return weapon100Atk;
		}
		set {
			weapon100Atk = value;
		}
	}

	public double Weapon1000Atk {
		get {
			return weapon1000Atk;
		}
		set {
			weapon1000Atk = value;
		}
	}


	public int WeaponId {
		get {
			return weaponId;
		}
		set {
			weaponId = value;
		}
	}

	public int WeaponType {
		get {
			return weaponType;
		}
		set {
			weaponType = value;
		}
	}
		
	public int WeaponScore {
		get {
			return weaponScore;
		}
		set {
			weaponScore = value;
		}
	}
}
