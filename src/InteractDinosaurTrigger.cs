/*
 * Reacts to the player entering a trigger according to curStyle, making the parent Dinosaur bite
 * or jump in, or making the player dodge. Every style except ScreenJumpIn returns early while the
 * player is enlarged.
 */
using UnityEngine;

public class InteractDinosaurTrigger : MonoBehaviour 
{

    public ActionStyle curStyle;

    public enum ActionStyle
    {
        LeftDinosaur,
        RightDinosaur,
        LeftPlayer,
        RightPlayer,
        ScreenJumpIn,
    }

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
            // The mapping is mirrored: LeftDinosaur plays RightBite and RightDinosaur plays
            // LeftBite, and both play the shock wave sound first.
            if (curStyle == ActionStyle.LeftDinosaur)
			{
                if (MonoSingletonBase<GameData>.Instance.curPlayerState == PlayerState.Enlarge)
                    return;
                AudioManger.Instance.PlaySound(AudioManger.SoundName.ShockWave);
				transform.parent.GetComponent<Dinosaur>().PlayAction("RightBite");
			}
            else if (curStyle == ActionStyle.RightDinosaur)
			{
                if (MonoSingletonBase<GameData>.Instance.curPlayerState == PlayerState.Enlarge)
                    return;
                AudioManger.Instance.PlaySound(AudioManger.SoundName.ShockWave);
				transform.parent.GetComponent<Dinosaur>().PlayAction("LeftBite");
			}
            else if (curStyle == ActionStyle.ScreenJumpIn)
			{
				// ScreenJumpIn has no enlarge check and no sound, so it fires in any player state.
				transform.parent.GetComponent<Dinosaur>().PlayAction("ScreenJumpIn");
			}
            else if (curStyle == ActionStyle.LeftPlayer)
			{
                if (MonoSingletonBase<GameData>.Instance.curPlayerState == PlayerState.Enlarge)
                    return;
                // Mirrored as well: LeftPlayer makes the player dodge right and RightPlayer dodge
                // left.
                PlayerController.Instance.animatorController.DodgeRight();
			}
            else if (curStyle == ActionStyle.RightPlayer)
			{
                if (MonoSingletonBase<GameData>.Instance.curPlayerState == PlayerState.Enlarge)
                    return;
                PlayerController.Instance.animatorController.DodgeLeft();
			}
		}
	}
}
