/*
 * Builds the seven-day bonus board: a root object with a DailyBonusScript1, wired to its amount
 * label, claim button, particle, right mark and the day boxes and ticks made in a loop.
 */
using UnityEngine;

/// <summary>
/// "pubg dailybonus": the seven-day bonus board.
/// </summary>
public static class DailyBonusScene
{
	public static void Build ()
	{
		GameObject board = SceneKit.Obj ("DailyBonus");
		DailyBonusScript1 bonus = board.AddComponent<DailyBonusScript1> ();
		bonus.DayilyBonusText = SceneKit.Label (board, "BonusAmount");
		bonus.TodayClaimBtn = SceneKit.Btn (board, "ClaimBtn");
		bonus.Particle = SceneKit.Obj ("ClaimParticle", board, false);
		bonus.RightMarkObj = SceneKit.Obj ("RightMark", board, false);
		GameObject[] ticks = new GameObject[7];
		GameObject[] boxes = new GameObject[7];
		for (int i = 0; i < 7; i++) {
			// Only the day-1 box gets true as the flag.
			boxes[i] = SceneKit.Obj ("Day" + (i + 1) + "Box", board, i == 0);
			ticks[i] = SceneKit.Obj ("Day" + (i + 1) + "Tick", board, false);
		}
		bonus.r1 = ticks[0]; bonus.r2 = ticks[1]; bonus.r3 = ticks[2]; bonus.r4 = ticks[3];
		bonus.r5 = ticks[4]; bonus.r6 = ticks[5]; bonus.r7 = ticks[6];
		// Index i holds day i + 1, so B2 is boxes[1]. Day 1 has a box but no B field.
		bonus.B2 = boxes[1]; bonus.B3 = boxes[2]; bonus.B4 = boxes[3];
		bonus.B5 = boxes[4]; bonus.B6 = boxes[5]; bonus.B7 = boxes[6];
	}
}
