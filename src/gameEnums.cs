using UnityEngine;
[System.Serializable]
//status of the character to determine if it is unlocked, blocked or partially unlocked
public enum CharacterState{Unlocked, Unlockable, Blocked, Partial};

//enums used to determine the type of part  and using the bino powercore
[System.Serializable]
public enum BodyPart { Top, Bottom };
[System.Serializable]
public enum PowerUpType { HP, SP, Invincible }

//Enums that determine the actions of benjamin
[System.Serializable]
public enum BenjaminAction { Jump, Attack, SlowDown, RestoreSpeed };
//Enums that determine the players current position.
[System.Serializable]
public enum PlayerPosition { Top = 0, CenterTop = 1, Center = 2, CenterBottom = 3, Bottom = 4 };

//Enums that determine the bravofighter parts type
[System.Serializable]
public enum BinjaPartsType 
{ Arm, Head, Leg, PowerCore, ReceiverModule, RotatorCuff, ScanVisor, StaticInducer, StretchMotor, Torso };

//Enums that determine the rare of bravofighter parts
[System.Serializable]
public enum PartRate{ Common, Uncommon, Rare, UltraRare };

//Enums that determines the behavior of the enemy
[System.Serializable]
public enum BinjaTypes { 
	/// <summary>
	/// Group of basic melee behaviors.
	/// </summary>
	Automatic, Dumb, Standard, Jumper, Aggro, AlwaysAggro, 
	/// <summary>
	/// Sword-wielding behaviors.
	/// </summary>
	Katana, KatanaJumper, KatanaRunAndSlash, KatanaRunAndJump, KatanaDefensive,HeavyAggro,
	/// <summary>
	/// Self-destructing behaviors.
	/// </summary>
	Kamikaze, KamikazeJumper, 
	/// <summary>
	/// Knife and bomb-throwing behaviors.
	/// </summary>
	Knifer, StandardBomber, AggroBomber, WindmillBomber, SomersaultBomber, JumpingAttackBomber,
}

//Enums that control the behavior of the underwater player's torpedoes.
[System.Serializable]
public enum TorpedoState{ Normal, Exploding}
[System.Serializable]
public enum TorpedoType { Player, Enemy, }
[System.Serializable]
public enum SwimmerBinjaType { Cannon, Default, Torpedo, Mine,}

/*Enums that determine the characters and performs the phases for the cutscenes */
[System.Serializable]
public enum PlayableCharacter{ Bravoman, BravoWoman, Braveman, WayaHime, Alpha, AntiBravoman, BravoMaster}

/*UI buttons for the underwater mode */
[System.Serializable]
public enum UnderwaterInputButtonType
{ Up, Down, Boost}

/*Imported by the underwater scripts; the underwater enums above stay global, so it is empty */
namespace UnderwaterEnums { }
