/*
 * Fills a tournament bracket panel in the MainMenu scene with team names and flags for the
 * player's current round, and does its work at most once while callonce stays false. It first
 * clears slots 8 to 22 of the panel. It then writes the player's half of the bracket from the
 * round index, the current opponent, two indices left by a helper call, and the two names stored
 * for the player's team in Matches. The other half gets a fixed set of teams that does not depend
 * on the round. isPlayerInGroupA picks the player's half: slots 8 to 14 when false and slots 15 to
 * 21 when true, with slot 22 written only in round 3.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Takes no arguments and returns nothing; it reads shared GameManager fields (the team list,
	/// Matches, the round and side flags) and writes straight into the children of
	/// tournamentteamhierachy, so those fields must be set before it runs.
	/// </summary>
	private void GroupsPointTable()
	{
		// Runs only when callonce is false and the loaded scene name is exactly "MainMenu"; in any
		// other scene, or on a repeat call, nothing on the panel changes.
		if (!callonce &&  Application.loadedLevelName == "MainMenu") {
			// The popup flag is cleared and setAllScreenDisable runs before the panel is scaled up
			// and filled.
			Tournament_PopUp_Flag = false;
			setAllScreenDisable ();
			// callonce is set before any slot is written, so a later call returns at once even if
			// this one throws partway, for example on a short opp array; the panel then stays
			// partly filled while callonce remains true.
			callonce = true;
			// Scale one brings the panel to full size; visibility is driven by scale here, not by
			// the active state.
			tournamentteamhierachy.transform.localScale = Vector3.one;
			// Builds the lookup key by upper-casing the player's display name from Teams_lowerCase
			// and splits the stored value on '#'; a value "a#b" gives opp[0] = "a" and opp[1] =
			// "b". The lookup and split run in every round, even round 0 where opp is unused, and
			// rounds 1 to 3 need at least two parts or the index access throws.
			string[] opp = Matches [Teams_lowerCase [TournamentplayerTeamIndex].ToUpper ()].Split ('#');
			//make all table empty
			tournamentteamhierachy.transform.GetChild (8).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			// Nulling the sprite removes any flag left from an earlier showing; a UI Image with no
			// sprite draws only its plain color.
			tournamentteamhierachy.transform.GetChild (8).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;

			// Every slot from 8 to 22 has the same shape: child 0 holds the name Text and the
			// first child of child 1 holds the flag Image, so reordering those children would send
			// names and flags to the wrong objects.
			tournamentteamhierachy.transform.GetChild (9).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			tournamentteamhierachy.transform.GetChild (9).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;


			tournamentteamhierachy.transform.GetChild (10).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			tournamentteamhierachy.transform.GetChild (10).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;

			tournamentteamhierachy.transform.GetChild (11).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			tournamentteamhierachy.transform.GetChild (11).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;


			tournamentteamhierachy.transform.GetChild (12).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			tournamentteamhierachy.transform.GetChild (12).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;


			tournamentteamhierachy.transform.GetChild (13).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			tournamentteamhierachy.transform.GetChild (13).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;

			tournamentteamhierachy.transform.GetChild (14).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			tournamentteamhierachy.transform.GetChild (14).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;


			tournamentteamhierachy.transform.GetChild (15).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			tournamentteamhierachy.transform.GetChild (15).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;

			tournamentteamhierachy.transform.GetChild (16).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			tournamentteamhierachy.transform.GetChild (16).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;

			tournamentteamhierachy.transform.GetChild (17).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			tournamentteamhierachy.transform.GetChild (17).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;


			tournamentteamhierachy.transform.GetChild (18).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			tournamentteamhierachy.transform.GetChild (18).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;

			tournamentteamhierachy.transform.GetChild (19).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			tournamentteamhierachy.transform.GetChild (19).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;

			tournamentteamhierachy.transform.GetChild (20).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			tournamentteamhierachy.transform.GetChild (20).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;


			tournamentteamhierachy.transform.GetChild (21).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			tournamentteamhierachy.transform.GetChild (21).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;


			// Child 35, the hint text, is not part of this clearing pass, so it keeps its old text
			// unless a round branch below sets it.
			tournamentteamhierachy.transform.GetChild (22).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
			tournamentteamhierachy.transform.GetChild (22).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = null;

			// When isPlayerInGroupA is false the player goes in slots 8 to 14, and slots 15 to 21
			// get a fixed set of teams after the round branch.
			if (!isPlayerInGroupA) {

				// Slot 8 holds the player in this half whatever the round, so only the later slots
				// change from round to round.
				tournamentteamhierachy.transform.GetChild (8).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentplayerTeamIndex];
				// Flags load from Resources by team index, e.g. index 3 loads "flags/3";
				// Resources.Load returns null when no such asset exists, which leaves the Image
				// without a sprite instead of throwing.
				tournamentteamhierachy.transform.GetChild (8).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentplayerTeamIndex);


				// Round 0 fills only the first column, the player in slot 8 against the opponent
				// in slot 9 and two other teams in slots 10 and 11; slots 12 to 14 stay empty from
				// the clearing pass.
				if (playerTournamentRoundIndex == 0) {
					// Child 35 holds the hint text. Rounds 0 and 1 show the same two-match hint.
					tournamentteamhierachy.transform.GetChild (35).GetComponent<UnityEngine.UI.Text> ().text = "win 2 matches to reach final";

					// TournamentOppenentTeamIndex is read only in round 0; later rounds take the
					// opponent names from opp instead.
					tournamentteamhierachy.transform.GetChild (9).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentOppenentTeamIndex];
					tournamentteamhierachy.transform.GetChild (9).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentOppenentTeamIndex);



					// This call comes before otherteam1index and otherteam2index are read just
					// below, so whatever values it leaves in those fields are the ones shown in
					// slots 10 and 11.
					otherplayeropponentIndex ();
					tournamentteamhierachy.transform.GetChild (10).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam1index];
					tournamentteamhierachy.transform.GetChild (10).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam1index);

					tournamentteamhierachy.transform.GetChild (11).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam2index];
					tournamentteamhierachy.transform.GetChild (11).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam2index);

				} else if (playerTournamentRoundIndex == 1) {
					// Round 1 rebuilds the first column and adds the second column: the player in
					// slot 12 and opp[1] in slot 13.
					tournamentteamhierachy.transform.GetChild (35).GetComponent<UnityEngine.UI.Text> ().text = "win 2 matches to reach final";
					otherplayeropponentIndex ();
					// From round 1 on, slot 9 shows opp[0] exactly as stored in Matches, not taken
					// from Teams_lowerCase, so its casing is whatever Matches holds.
					tournamentteamhierachy.transform.GetChild (9).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = opp[0];
					// getTeamIndex turns the stored name back into an index so the flag path has
					// the same numeric form as the other slots, e.g. a name it maps to 2 loads
					// "flags/2".
					tournamentteamhierachy.transform.GetChild (9).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" +getTeamIndex( opp[0]));
					tournamentteamhierachy.transform.GetChild (10).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam1index];
					tournamentteamhierachy.transform.GetChild (10).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam1index);

					tournamentteamhierachy.transform.GetChild (11).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam2index];
					tournamentteamhierachy.transform.GetChild (11).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam2index);

					tournamentteamhierachy.transform.GetChild (12).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentplayerTeamIndex];
					tournamentteamhierachy.transform.GetChild (12).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentplayerTeamIndex);

					tournamentteamhierachy.transform.GetChild (13).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = opp[1];
					tournamentteamhierachy.transform.GetChild (13).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + getTeamIndex( opp[1]));

				} else if (playerTournamentRoundIndex == 2) {
					// Round 2 switches to the one-match hint and fills the same slots as round 1
					// plus slot 14, the last slot of this half.
					tournamentteamhierachy.transform.GetChild (35).GetComponent<UnityEngine.UI.Text> ().text = "win a match to win a tournament";
					otherplayeropponentIndex ();
					// The helper is called again in each round branch, so slots 10 and 11 are
					// refilled from its result every time the panel is built.
					tournamentteamhierachy.transform.GetChild (9).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = opp[0];
					tournamentteamhierachy.transform.GetChild (9).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" +getTeamIndex( opp[0]));
					tournamentteamhierachy.transform.GetChild (10).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam1index];
					tournamentteamhierachy.transform.GetChild (10).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam1index);

					tournamentteamhierachy.transform.GetChild (11).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam2index];
					tournamentteamhierachy.transform.GetChild (11).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam2index);

					tournamentteamhierachy.transform.GetChild (12).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentplayerTeamIndex];
					tournamentteamhierachy.transform.GetChild (12).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentplayerTeamIndex);

					tournamentteamhierachy.transform.GetChild (13).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = opp[1];
					tournamentteamhierachy.transform.GetChild (13).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + getTeamIndex( opp[1]));

					// Slot 14 is written only in rounds 2 and 3, so in rounds 0 and 1 it stays
					// empty.
					tournamentteamhierachy.transform.GetChild (14).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentplayerTeamIndex];
					tournamentteamhierachy.transform.GetChild (14).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentplayerTeamIndex);


				} else if (playerTournamentRoundIndex == 3) {
					// Round 3 sets the hint to an empty string and fills the slots of round 2 plus
					// slot 22.
					tournamentteamhierachy.transform.GetChild (35).GetComponent<UnityEngine.UI.Text> ().text = "";
					otherplayeropponentIndex ();
					tournamentteamhierachy.transform.GetChild (9).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = opp[0];
					tournamentteamhierachy.transform.GetChild (9).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + getTeamIndex( opp[0]));
					tournamentteamhierachy.transform.GetChild (10).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam1index];
					tournamentteamhierachy.transform.GetChild (10).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam1index);

					tournamentteamhierachy.transform.GetChild (11).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam2index];
					tournamentteamhierachy.transform.GetChild (11).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam2index);

					tournamentteamhierachy.transform.GetChild (12).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentplayerTeamIndex];
					tournamentteamhierachy.transform.GetChild (12).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentplayerTeamIndex);

					tournamentteamhierachy.transform.GetChild (13).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = opp[1];
					tournamentteamhierachy.transform.GetChild (13).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + getTeamIndex( opp[1]));

					tournamentteamhierachy.transform.GetChild (14).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentplayerTeamIndex];
					tournamentteamhierachy.transform.GetChild (14).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentplayerTeamIndex);

					// Slot 22 lies outside both halves and gets the player only in round 3; in
					// every other round it keeps the empty text and null sprite from the clearing
					// pass.
					tournamentteamhierachy.transform.GetChild (22).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentplayerTeamIndex];
					tournamentteamhierachy.transform.GetChild (22).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentplayerTeamIndex);


				}
				// A round index outside 0 to 3 matches no branch above, so only slot 8 and the
				// fixed half below are written and child 35 keeps its earlier hint. The fixed half
				// uses team indices 4 to 7, so Teams_lowerCase needs at least eight entries.
				tournamentteamhierachy.transform.GetChild (15).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [4];
				tournamentteamhierachy.transform.GetChild (15).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + 4);


				tournamentteamhierachy.transform.GetChild (16).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [5];
				tournamentteamhierachy.transform.GetChild (16).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + 5);


				tournamentteamhierachy.transform.GetChild (17).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [6];
				tournamentteamhierachy.transform.GetChild (17).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + 6);


				tournamentteamhierachy.transform.GetChild (18).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [7];
				tournamentteamhierachy.transform.GetChild (18).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + 7);


				// Slots 19 and 20 show teams 4 and 6 and slot 21 shows team 4; these indices are
				// hard-coded and read no round or result field.
				tournamentteamhierachy.transform.GetChild (19).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [4];
				tournamentteamhierachy.transform.GetChild (19).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + 4);

				tournamentteamhierachy.transform.GetChild (20).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [6];
				tournamentteamhierachy.transform.GetChild (20).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + 6);


				tournamentteamhierachy.transform.GetChild (21).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [4];
				tournamentteamhierachy.transform.GetChild (21).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + 4);
			} else {
				//GroupA
				tournamentteamhierachy.transform.GetChild (15).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentplayerTeamIndex];
				// In group A the player takes slot 15 and the rest of that side follows the same
				// round steps, shifted up by 7 slots, with the same hints. For example, slot 14 on
				// the other side corresponds to slot 21 here.
				tournamentteamhierachy.transform.GetChild (15).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentplayerTeamIndex);
				// Slot 15 is written before this check, so it holds the player for any round
				// index, including values outside 0 to 3.
				if (playerTournamentRoundIndex == 0) {
					tournamentteamhierachy.transform.GetChild (35).GetComponent<UnityEngine.UI.Text> ().text = "win 2 matches to reach final";
					tournamentteamhierachy.transform.GetChild (16).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentOppenentTeamIndex];
					tournamentteamhierachy.transform.GetChild (16).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentOppenentTeamIndex);


					// This branch calls otherplayeropponentIndexGroupB rather than
					// otherplayeropponentIndex, again before otherteam1index and otherteam2index
					// are read for slots 17 and 18.
					otherplayeropponentIndexGroupB ();
					tournamentteamhierachy.transform.GetChild (17).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam1index];
									tournamentteamhierachy.transform.GetChild (17).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam1index);

					tournamentteamhierachy.transform.GetChild (18).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam2index];
									tournamentteamhierachy.transform.GetChild (18).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam2index);


				} else if (playerTournamentRoundIndex == 1) {
					tournamentteamhierachy.transform.GetChild (35).GetComponent<UnityEngine.UI.Text> ().text = "win 2 matches to reach final";
					otherplayeropponentIndexGroupB ();
					// As in the other half, opp[0] replaces the round-0 opponent from round 1 on,
					// so both parts of the Matches value are needed here too.
					tournamentteamhierachy.transform.GetChild (16).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = opp[0];
					tournamentteamhierachy.transform.GetChild (16).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" +getTeamIndex( opp[0]));


					tournamentteamhierachy.transform.GetChild (17).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam1index];
									tournamentteamhierachy.transform.GetChild (17).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam1index);

					tournamentteamhierachy.transform.GetChild (18).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam2index];
									tournamentteamhierachy.transform.GetChild (18).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam2index);

					tournamentteamhierachy.transform.GetChild (19).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentplayerTeamIndex];
									tournamentteamhierachy.transform.GetChild (19).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentplayerTeamIndex);

					// opp[1] fills slot 20, paired in the second column with the player in slot
					// 19.
					tournamentteamhierachy.transform.GetChild (20).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = opp[1];
					tournamentteamhierachy.transform.GetChild (20).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" +getTeamIndex( opp[1]));

				} else if (playerTournamentRoundIndex == 2) {
					tournamentteamhierachy.transform.GetChild (35).GetComponent<UnityEngine.UI.Text> ().text = "win a match to win a tournament";
					otherplayeropponentIndexGroupB ();
					tournamentteamhierachy.transform.GetChild (16).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = opp[0];
					tournamentteamhierachy.transform.GetChild (16).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" +getTeamIndex( opp[0]));


					tournamentteamhierachy.transform.GetChild (17).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam1index];
									tournamentteamhierachy.transform.GetChild (17).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam1index);

					tournamentteamhierachy.transform.GetChild (18).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam2index];
									tournamentteamhierachy.transform.GetChild (18).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam2index);

					tournamentteamhierachy.transform.GetChild (19).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentplayerTeamIndex];
									tournamentteamhierachy.transform.GetChild (19).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentplayerTeamIndex);

					tournamentteamhierachy.transform.GetChild (20).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = opp[1];
					tournamentteamhierachy.transform.GetChild (20).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" +getTeamIndex( opp[1]));

					// Slot 21 is written only in rounds 2 and 3 of this branch and stays empty
					// before that.
					tournamentteamhierachy.transform.GetChild (21).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentplayerTeamIndex];
									tournamentteamhierachy.transform.GetChild (21).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentplayerTeamIndex);


				} else if (playerTournamentRoundIndex == 3) {
					// Round 3 writes slot 22 as well, the same slot the other branch uses, so slot
					// 22 gets the player whichever half the player is in.
					tournamentteamhierachy.transform.GetChild (35).GetComponent<UnityEngine.UI.Text> ().text = "";
					otherplayeropponentIndexGroupB ();
					tournamentteamhierachy.transform.GetChild (16).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = opp[0];
					tournamentteamhierachy.transform.GetChild (16).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + getTeamIndex( opp[0]));


					tournamentteamhierachy.transform.GetChild (17).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam1index];
					tournamentteamhierachy.transform.GetChild (17).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam1index);

					tournamentteamhierachy.transform.GetChild (18).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [otherteam2index];
					tournamentteamhierachy.transform.GetChild (18).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + otherteam2index);

					tournamentteamhierachy.transform.GetChild (19).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentplayerTeamIndex];
					tournamentteamhierachy.transform.GetChild (19).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentplayerTeamIndex);

					tournamentteamhierachy.transform.GetChild (20).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = opp[1];
					tournamentteamhierachy.transform.GetChild (20).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" +getTeamIndex( opp[1]));

					tournamentteamhierachy.transform.GetChild (21).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentplayerTeamIndex];
					tournamentteamhierachy.transform.GetChild (21).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentplayerTeamIndex);

					tournamentteamhierachy.transform.GetChild (22).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [TournamentplayerTeamIndex];
					tournamentteamhierachy.transform.GetChild (22).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + TournamentplayerTeamIndex);


				}


				//Group B
				tournamentteamhierachy.transform.GetChild (8).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [0];
				// The fixed half for this branch puts team indices 0 to 3 in slots 8 to 11 in
				// every round; it shares no slot with slots 15 to 22, so running it after the
				// round branch does not overwrite the player's entries.
				tournamentteamhierachy.transform.GetChild (8).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + 0);


				tournamentteamhierachy.transform.GetChild (9).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [1];
				tournamentteamhierachy.transform.GetChild (9).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + 1);


				tournamentteamhierachy.transform.GetChild (10).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [2];
				tournamentteamhierachy.transform.GetChild (10).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + 2);


				tournamentteamhierachy.transform.GetChild (11).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [3];
				tournamentteamhierachy.transform.GetChild (11).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + 3);


				// Slots 12 and 13 show teams 0 and 2 and slot 14 shows team 0, the same pattern
				// the other branch writes to slots 19 to 21 with indices 4 and 6.
				tournamentteamhierachy.transform.GetChild (12).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [0];
				tournamentteamhierachy.transform.GetChild (12).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + 0);

				tournamentteamhierachy.transform.GetChild (13).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [2];
				tournamentteamhierachy.transform.GetChild (13).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + 2);


				tournamentteamhierachy.transform.GetChild (14).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = Teams_lowerCase [0];
				tournamentteamhierachy.transform.GetChild (14).GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("flags/" + 0);

			}





		}
	}
}
