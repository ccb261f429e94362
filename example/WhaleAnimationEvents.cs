using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fires the events that the whale's animation clips would: ShowWhale when "awake" turns on,
/// SetState when "1" to "4" turn on, and on "4" Explode and, a little later, GoToEndScreen.
/// </summary>
public class WhaleAnimationEvents : MonoBehaviour
{
	public float showWhaleTime = 3;
	public float endScreenDelay = 2;
	Animator anim;
	WhaleController whale;
	HashSet<string> fired = new HashSet<string> ();

	void Start ()
	{
		anim = GetComponent<Animator> ();
		whale = GetComponent<WhaleController> ();
	}

	void Update ()
	{
		if (TurnedOn ("awake"))
		{
			whale.ShowWhale (showWhaleTime);
		}
		for (int i = 1; i <= 4; i++)
		{
			if (TurnedOn (i.ToString ()))
			{
				whale.SetState (i);
				if (i == 4)
				{
					whale.Explode ();
					Invoke ("GoToEndScreen", endScreenDelay);
				}
			}
		}
	}

	bool TurnedOn (string flag)
	{
		return anim.GetBool (flag) && fired.Add (flag);
	}

	void GoToEndScreen ()
	{
		whale.GoToEndScreen ();
	}
}
