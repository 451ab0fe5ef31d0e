// The jobs, through Host.Load and Host.Frame as the program joins them.
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Null when the object is absent or inactive.
	/// </summary>
	static Transform Find(string name) => GameObject.Find(name)?.transform;

	[Fact]
	public void CancelThenMoveTurnStitchAndRestart()
	{
		Host.Load("Intro");
		Host.Frame("Cancel");
		Transform player = Find("Player"), head = Find("Head"), arm = Find("Arm");
		Host.Frame("Horizontal=-1", "Rotate");
		// One frame runs 25 fixed steps, so −1.25 is 25 steps of −0.05.
		Assert.Equal(-1.25f, player.position.x, 3);
		Assert.Equal(-25f, player.rotation.eulerAngles.z);
		// Placing the parts under BodyPartPoolActive and on the player's x makes the next frame
		// deliver OnCollisionEnter2D to them.
		head.parent = arm.parent = Find("BodyPartPoolActive");
		head.position = player.position;
		Host.Frame("Attach");
		Assert.Equal(2, player.childCount);
		Assert.Null(head.GetComponent<Rigidbody2D>());
		Host.Frame("RestartLevel");
		Assert.NotNull(Find("IntroVideo"));
	}

	[Fact]
	public void SubmitThenFallsEndCreditsAndBack()
	{
		Host.Load("Intro");
		Host.Frame("Submit");
		Transform pool = Find("BodyPartPool"), head = Find("Head");
		for (int frame = 1; frame < 28; frame++)
		{
			Host.Frame();
			// The pool loses one part every 7 frames: frames 1–6 expect 3, 7–13 expect 2, and
			// 21–27 expect 0.
			Assert.Equal(3 - frame / 7, pool.childCount);
		}
		Assert.True(head.position.y == 5 && head.GetComponent<Rigidbody2D>().simulated);
		Host.Frame();
		var player = Find("Player");
		// The player takes the box's centre (5,0) and a scale of 4.
		Assert.Equal((new Vector3(5, 0), 4f), (player.position, player.localScale.x));
		Host.Frame("OnPointerDown");
		Assert.Null(Find("Player"));
		Host.Frame("OnPointerUp");
		// The canvas is inactive, so Find gives null.
		Assert.Null(Find("CreditsCanvas"));
		Host.Frame("Submit");
		Assert.Null(Find("Player") ?? Find("Music"));
		Assert.NotNull(Find("IntroVideo"));
	}
}
