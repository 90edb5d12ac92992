/*
 * Gives a GameObject a set of public methods that take no arguments, and each forwards to the
 * matching call on the SoundManager.Instance singleton. This lets sound be triggered from this
 * component without a direct reference to the manager. Each method is a single call, and the class
 * holds no state.
 */
using UnityEngine;

public class SkillSoundEffectHelper : MonoBehaviour {

	public void MakeSwordSound(){
		SoundManager.Instance.MakeSwordSound();
	}
	
	public void MakeLightingSound(){
		SoundManager.Instance.MakeLightingSound();
	}
	
	/// <summary>
	/// The seal sound reuses the shared skill sound rather than a call of its own.
	/// </summary>
	public void MakeSealSound(){
		SoundManager.Instance.MakeSkillSound();
	}
	
	public void MakeFireSound(){
		SoundManager.Instance.MakeFireSound();
	}
	
	public void MakeMissSound(){
		SoundManager.Instance.MakeMissSound();
	}
	
	/// <summary>
	/// Chidori has no sound of its own and plays the same lighting sound as MakeLightingSound.
	/// </summary>
	public void MakeChidoriSound(){
		SoundManager.Instance.MakeLightingSound();
	}
	
	public void MakeBlastSound(){
		SoundManager.Instance.MakeBlastSound();
	}
	
	public void MakeTeleport2Sound(){
		SoundManager.Instance.MakeTeleport2Sound();
	}
	
	public void MakeKameSound(){
		SoundManager.Instance.MakeKameSound();
	}
	
	public void MakeThrowSound(){
		SoundManager.Instance.MakeThrowSound();
	}
	
	public void MakeSmallBlastSound(){
		SoundManager.Instance.MakeSmallBlastSound();
	}
	
	/// <summary>
	/// Forwards to MakeDiaBaySound, whose casing differs from this method's name.
	/// </summary>
	public void MakeDiabaySound(){
		SoundManager.Instance.MakeDiaBaySound();
	}
	
	public void MakeAuraSound(){
		SoundManager.Instance.MakeAuraSound();
	}
	
	/// <summary>
	/// MakeLightingCharge and MakeMassCharge keep the manager's names, without a Sound suffix.
	/// </summary>
	public void MakeLightingCharge(){
		SoundManager.Instance.MakeLightingCharge();
	}
	
	public void MakeBigbangSound(){
		SoundManager.Instance.MakeBigbangSound();
	}
	
	public void MakeBomb1Sound(){
		SoundManager.Instance.MakeBomb1Sound();
	}
	
	public void MakeBomb2Sound(){
		SoundManager.Instance.MakeBomb2Sound();
	}
	
	public void MakeClickDBZSound(){
		SoundManager.Instance.MakeClickDBZSound();
	}
	
	public void MakeBlockSound(){
		SoundManager.Instance.MakeBlockSound();
	}
	
	public void MakeKameChargeSound(){
		SoundManager.Instance.MakeKameChargeSound();
	}
	
	public void MakeMassCharge(){
		SoundManager.Instance.MakeMassCharge();
	}
	
	public void MakeExplosionSound2(){
		SoundManager.Instance.MakeExplosionSound2();
	}
	
	public void MakeKiExplosionSound(){
		SoundManager.Instance.MakeKiExplosionSound();
	}
	
	public void MakeMiniExplosionSound(){
		SoundManager.Instance.MakeMiniExplosionSound();
	}
	public void MakeSBCFireSound(){
		SoundManager.Instance.MakeSBCFireSound();
	}
	
	public void MakeScatterBeamSound(){
		SoundManager.Instance.MakeScatterBeamSound();
	}
	
	public void MakeSmallBlastSound2(){
		SoundManager.Instance.MakeSmallBlastSound2();
	}
	
	public void MakeTelekinesisFireSound(){
		SoundManager.Instance.MakeTelekinesisFireSound();
	}
}
