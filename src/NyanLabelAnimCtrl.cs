/*
 * Plays the money label's pop animation as three clips, START, STAY and END, on one Animation
 * component.
 */
using UnityEngine;

public class NyanLabelAnimCtrl : MonoBehaviour
{
	private const string START = "MoneyLabelAnimStart";

	private const string STAY = "MoneyLabelAnimStay";

	private const string END = "MoneyLabelAnimEnd";

	[SerializeField]
	private Animation anim;

	[SerializeField]
	private GameObject label;

	[SerializeField]
	private AnimatedColor color;

	public void OnPlayAnim()
	{
		// A new trigger during STAY restarts STAY at once, which prolongs the hold instead of
		// replaying START.
		if (anim.IsPlaying(STAY))
		{
			anim.PlayQueued(STAY, QueueMode.PlayNow);
		}
		else
		{
			anim.PlayQueued(START, QueueMode.PlayNow);
		}
	}

	public void OnStartEnd()
	{
		// CompleteOthers queues the next clip to start after the playing ones finish, so calling
		// these handlers in turn runs START, STAY, END.
		anim.PlayQueued(STAY, QueueMode.CompleteOthers);
	}

	public void OnStayEnd()
	{
		anim.PlayQueued(END, QueueMode.CompleteOthers);
	}

	public void OnEndEnd()
	{
		// Resets scale and colour so the next START begins from the default look.
		label.transform.localScale = Vector3.one;
		color.color = Color.white;
	}
}
