/// <summary>
/// Leaving a special event resumes the music, stops the battle sound and clears both event flags.
/// For any event type except AwardEvent, it also restores the original run speed and turns off the
/// speed-up effect.
/// </summary>
public class SpeciaEventLeave : PropsBase {
	public override void GetItem () {
		AudioManger.Instance.UnPauseMusic();
		AudioManger.Instance.StopSound(AudioManger.SoundName.BattleHeigh);
		
		MonoSingletonBase<GameData>.Instance.isSpecialEventLong = false;

		if(MonoSingletonBase<GameData>.Instance.speicalEventType != ItemType.AwardEvent)
		{
			MonoSingletonBase<GameData>.Instance.runSpeed = MonoSingletonBase<GameData>.Instance.origRunSpeed;
			PlayerController.Instance.speedUpLooping = false;
			PlayerController.Instance.speedUpParticle.gameObject.SetActive(false);
			PlayerController.Instance.speedUpParticle.Stop();	
		}

		MonoSingletonBase<GameData>.Instance.isInSpecialEvent = false;
	}
}
