/*
 * Loads each listed scene in a fresh game saved with GameMode 0, runs ten seconds of commands, and
 * requires that no errors were logged.
 */
using Xunit;

namespace Tests
{
	public class ScenesTests
	{
		[Theory]
		[InlineData("splash")]
		[InlineData("expired")]
		[InlineData("start")]
		[InlineData("hangar")]
		[InlineData("missionTemplate")]
		[InlineData("credits_hangar")]
		[InlineData("demoscene")]
		public void EachSceneRunsTenSeconds(string scene)
		{
			using (Play play = new Play("GameMode\tint\t0"))
			{
				play.Load(scene).Do("wait 10");
				play.NoErrors();
			}
		}
	}
}
