// Stand-in for the sign-in and leaderboard plug-in (MyGPGS): sign-in succeeds locally, each board
// keeps its best score, and showing a board or the achievements prints it.
using System.Collections.Generic;
using UnityEngine;

public class MyGPGS
{
	static MyGPGS instance;
	public static MyGPGS Instance { get { return instance ?? (instance = new MyGPGS()); } }
	readonly Dictionary<string, int> boards = new Dictionary<string, int>();
	bool signedIn, debug;

	public void EnableDebug() { debug = true; }
	public bool IsSignedIn() { return signedIn; }
	public void SignIn() { signedIn = true; Debug.Log("MyGPGS: signed in"); }

	public void SubmitScore(string board, int score)
	{
		int best;
		if (!boards.TryGetValue(board, out best) || score > best) boards[board] = score;
		if (debug) Debug.Log("MyGPGS: submitted " + score + " to " + board);
	}

	public int BestScore(string board) { int best; return boards.TryGetValue(board, out best) ? best : 0; }

	public void ShowLeaderboard(string board) { Debug.Log("MyGPGS: leaderboard " + board + " best " + BestScore(board)); }
	public void ShowAchievements() { Debug.Log("MyGPGS: achievements"); }
}
