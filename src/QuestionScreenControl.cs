/*
 * Runs a multiple-choice cricket quiz. It puts a question in the screen's second child and fills
 * four answer buttons from that question's option set. setOptions draws the answers at random and
 * sets at most one of the four Team control flags, marking which button holds the right answer.
 * OnQuestionButtonClick reads those flags, pays coins through GameManager, and renderPointsToaster
 * shows a success or fail toast. Three seconds later resetandgotomenu hides the toast and the
 * innings-end screen and resets the game state to the main menu.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;

public class QuestionScreenControl : MonoBehaviour {
	
	#region Variables
	/// <summary>
	/// Child 0 is shown for a wrong answer and child 1 for a right one; the whole object is shown
	/// by scaling it.
	/// </summary>
	public GameObject toastObject;
	/// <summary>
	/// Ten questions; question i is paired with option set options[i].
	/// </summary>
	string[] question = new string[]{"WHO ARE THE TWO \nHIGHEST SCORERS \nIN ONE-DAY CRICKET?","WHICH CRICKETER HAS \nTONED 38 BEFORE \nHE TURNED 30?","WHICH CRICKETER HAS \nTHE HIGHEST \nCAREER SCORE?","BEFORE THE TIME OF \nSANGAKKARA AND JAYASURIYA, \nWHICH PAIR HAD THE BEST RUNNING" ,
		"WHO HOLDS THE WORLD RECORD \nFOR MOST MATCH-WINNING SPELLS \nIN ONE-DAY INTERNATIONALS?","WHICH IS 	THE \nHIGHEST PARTNERSHIP OF THE WORLD IN ONE-DAY?","HOW MANY TIMES DID CHRIS GAYLE \nSCORE 150 OR MORE \nIN ONE-DAY INTERNATIONALS?","HOW MANY TIMES BARBADOS PLAYER \nG.A. GIBBS IS RETURNED WITHOUT A WICKET IN ONE-DAY INTERNATIONALS?","WHO HOLDS THE WORLD RECORD \nPARTNERSHIP FOR ANY WICKETS IN \nALL ONE-DAY INTERNATIONALS","WHICH IS THE THIRD HIGHEST PARTNERSHIP OF THE \nWORLD IN ONE-DAY"};		
																							
	// list of options , to save multiple calls and gc
	List<string[]> optionsList;									
	/// <summary>
	/// Eleven option sets; the first entry of each set is not treated as special.
	/// </summary>
	string[][] options = new string[][]
	{																			
		new string[] {"RICKY \nPONTING","BRIAN \nLARA","BARRY \nRICHARDS","HERSCHELLE \nGIBBS","MAHELA \nJAYAWARDENE","MICHAEL \nHUSSEY/YOUNUS \nKHAN","JAYAWARDENE/ \nSANGAKKARA"},

		new string[] {"JAYAWARDENE","ADAM GILCHRIST","TILLAKARATNE \nDILSHAN","MAHELA \nJAYAWARDENE","SACHIN TENDULKAR","SUNIL GAVASCAR"},
																			
		new string[] {"SACHIN TENDULKAR","BRIAN LARA","JAMES FRANKLIN","HERSHELLE GIBBS","CHARLES COVENTRY","RICKY PONTING"},
															
		new string[] {"HERSCHELLE \nGIBBS/BRIAN \nLARA", "GRAHAM GOOCH/ \nMICHAEL \nATHERTON","SACHIN \nTENDULKAR/V. \nSEHWAG","MAHELA \nJAYAWARDENE/ \nKUMAR \nSANGAKKARA", "GORDON \nGREENIDGE/ DESMOND \nHAYNES"},
												
		new string[] {"CHAMINDA \nVAAS","ANIL KUMBLE","GLENN McGRATH","SHANE WARNE","WASIM AKRAM","MUTTIAH MURALITHARAN","LAKSHMIPATHY BALAJI"},
									
		new string[] {"TILLAKARATNE \nDILSHAN \nAND LASITH \nMALINGA FOR \nSRI LANKA","MARVAN ATAPATTU \nAND AVISKA \nGUNAWARDENE FOR \nSRI LANKA", "ADAM GILCHRIST \nAND MATTHEW \nHAYDEN FOR \nAUSTRALIA","GARY KIRSTEN \nAND HERSHELLE \nGIBBS FOR \nSOUTH \nAFRICA","MUHAMMAD \nYOUSUF AND \nSHAHID AFRIDI \nFOR PAKISTAN","ADAM GILCHRIST \nAND DAMIEN \nMARTYN FOR \nAUSTRALIA", "BRIAN LARA AND \nSHIVNARINE\n CHANDERPAUL \nFOR WEST \nINDIES"},
								
		new string[] {"SUNIL GAVASCAR","ARAVIND DE SILVA","ANIL KUMBLE","SANDEEP PATIL","MOHAMMED AZHARUDDIN","SACHIN TENDULKAR","RAHUL DRAVID", "DHONI MS"},
								
		new string[] {"0","2","3","4","1","5","6","7"},
															
		new string[] {"0","1","2","3","4","5","6","7"},
																							
		new string[] {"0","1","2","3","4","5","6","7"},
																							
		new string[] {"RICKY PONTING \nAND DAMIEN \nMARTYN FOR \nAUSTRALIA","ANIL KUMBLE AND \nVENKATESH \nPRASAD FOR INDIA","BRIAN LARA AND \nSHIVNARINE \nCHANDERPAUL \nFOR WEST \nINDIES","ALEC STEWART \nAND ADAM \nHOLLIOAKE \nFOR ENGLAND","MARTIN \nCROWE AND JOHN WRIGHT FOR NEW \nZEALAND", "MARYAN ATAPATTU \nAND AVISKA GUNAWARDENE \nFOR SRI LANKA","SHOAIB AKHTAR AND RAO IFTIKHAR ANJUM FOR \nPAKISTAN","MOHAMMED KAIF \nAND YUVRAJ \nSINGH FOR \nINDIA"}																							
																							
		
	};
	
	/// <summary>
	/// Same contents as the options sets, appended to optionsList after them as separate array
	/// objects.
	/// </summary>
	string[] option1 = new string[]{"RICKY \nPONTING","BRIAN \nLARA","BARRY \nRICHARDS","HERSCHELLE \nGIBBS","MAHELA \nJAYAWARDENE","MICHAEL \nHUSSEY/YOUNUS \nKHAN","JAYAWARDENE/ \nSANGAKKARA"};
	string[] option2 = new string[]{"JAYAWARDENE","ADAM GILCHRIST","TILLAKARATNE \nDILSHAN","MAHELA \nJAYAWARDENE","SACHIN TENDULKAR","SUNIL GAVASCAR"};
	string[] option3 = new string[]{"SACHIN TENDULKAR","BRIAN LARA","JAMES FRANKLIN","HERSHELLE GIBBS","CHARLES COVENTRY","RICKY PONTING"};
	string[] option4 = new string[]{"HERSCHELLE \nGIBBS/BRIAN \nLARA", "GRAHAM GOOCH/ \nMICHAEL \nATHERTON","SACHIN \nTENDULKAR/V. \nSEHWAG","MAHELA \nJAYAWARDENE/ \nKUMAR \nSANGAKKARA", "GORDON \nGREENIDGE/ DESMOND \nHAYNES"};
	string[] option5 = new string[]{"CHAMINDA \nVAAS","ANIL KUMBLE","GLENN McGRATH","SHANE WARNE","WASIM AKRAM","MUTTIAH MURALITHARAN","LAKSHMIPATHY BALAJI"};
	string[] option6 = new string[]{"TILLAKARATNE \nDILSHAN \nAND LASITH \nMALINGA FOR \nSRI LANKA","MARVAN ATAPATTU \nAND AVISKA \nGUNAWARDENE FOR \nSRI LANKA", "ADAM GILCHRIST \nAND MATTHEW \nHAYDEN FOR \nAUSTRALIA","GARY KIRSTEN \nAND HERSHELLE \nGIBBS FOR \nSOUTH \nAFRICA","MUHAMMAD \nYOUSUF AND \nSHAHID AFRIDI \nFOR PAKISTAN","ADAM GILCHRIST \nAND DAMIEN \nMARTYN FOR \nAUSTRALIA", "BRIAN LARA AND \nSHIVNARINE\n CHANDERPAUL \nFOR WEST \nINDIES"};
	string[] option7 = new string[]{"SUNIL GAVASCAR","ARAVIND DE SILVA","ANIL KUMBLE","SANDEEP PATIL","MOHAMMED AZHARUDDIN","SACHIN TENDULKAR","RAHUL DRAVID", "DHONI MS"};
	string[] option8 = new string[]{"0","2","3","4","1","5","6","7"};
	string[] option9 = new string[]{"0","1","2","3","4","5","6","7"};
	string[] option10 = new string[]{"0","1","2","3","4","5","6","7"};
	string[] option11 = new string[]{"RICKY PONTING \nAND DAMIEN \nMARTYN FOR \nAUSTRALIA","ANIL KUMBLE AND \nVENKATESH \nPRASAD FOR INDIA","BRIAN LARA AND \nSHIVNARINE \nCHANDERPAUL \nFOR WEST \nINDIES","ALEC STEWART \nAND ADAM \nHOLLIOAKE \nFOR ENGLAND","MARTIN \nCROWE AND JOHN WRIGHT FOR NEW \nZEALAND", "MARYAN ATAPATTU \nAND AVISKA GUNAWARDENE \nFOR SRI LANKA","SHOAIB AKHTAR AND RAO IFTIKHAR ANJUM FOR \nPAKISTAN","MOHAMMED KAIF \nAND YUVRAJ \nSINGH FOR \nINDIA"};
	/// <summary>
	/// Index of the current question, drawn in resetQuestions.
	/// </summary>
	int questionCount;
	/// <summary>
	/// Holds each drawn option for a moment before it is written to a button label.
	/// </summary>
	string pickedOption = "";
	/// <summary>
	/// Marks the button holding the right answer. setOptions clears all four, then sets at most
	/// one.
	/// </summary>
	bool Team1Control, Team2Control = false, Team3Control = false, Team4Control = false;
	/// <summary>
	/// Four answer buttons; each shows its option text in child 0.
	/// </summary>
	public GameObject[] TeamButton;
	int min;
	int max;
	/// <summary>
	/// Shows the size of the random reward after a right answer.
	/// </summary>
	public Text points;
	public int p;
	#endregion
	
	#region On Scene Start
	// Set UI For Questions.
	void Start () {
		// The first eleven entries are the options arrays themselves, so the reference checks in
		// setOptions against optionsList[0] to [3] match options[0] to [3]. The option1 to
		// option11 arrays are different objects and never match those checks.
		optionsList = new List<string[]>(options);
		optionsList.Add (option1);
		optionsList.Add (option2);
		optionsList.Add (option3);
		optionsList.Add (option4);
		optionsList.Add (option5);
		optionsList.Add (option6);
		optionsList.Add (option7);
		optionsList.Add (option8);
		optionsList.Add (option9);
		optionsList.Add (option10);
		optionsList.Add (option11);
		// Start always opens on question 2. Since options[2] is optionsList[2], the right answer
		// goes on TeamButton[2].
		gameObject.transform.GetChild (1).GetComponent<Text> ().text = question [2];
		setOptions(options[2]);
	}
	#endregion
	
	#region Common Functions.
	// Set Options For Multiple Choice
	void setOptions(string[] names)
	{
		// Works on a copy, so removing drawn options leaves the source set unchanged for later
		// rounds.
		ArrayList remainingOptions = new ArrayList();
		
		for(int i = 0; i < names.Length; ++i)
		remainingOptions.Add(names[i]);
		pickedOption = string.Empty;

		// Clearing every flag here means no button counts as right unless the fifth draw marks
		// one.
		Team1Control = false;
		Team2Control = false;
		Team3Control  =false;
		Team4Control = false;
		
		// Five distinct picks are drawn without replacement: four fill the buttons, and the fifth
		// goes over the button whose number matches the set (sets 0 to 3 only) and marks it as the
		// right answer; a set with fewer than five entries would fail on the empty draw.
		for(int i = 0; i < 5; ++i)
		{
			// The upper bound is excluded: with 7 options left this yields 0 to 6, and each
			// removal shrinks the next range.
			int rand = Random.Range(0 , remainingOptions.Count);
			pickedOption = pickedOption + remainingOptions[rand];
			remainingOptions.RemoveAt(rand);
			
			if(i == 0)
			{
				TeamButton[0].transform.GetChild(0).GetComponent<Text>().text = pickedOption;
				pickedOption = string.Empty;
				
				
			}
			else if(i == 1)
			{	
				TeamButton[1].transform.GetChild(0).GetComponent<Text>().text = pickedOption;
				pickedOption = string.Empty;
				

			}
			else if(i == 2)
			{								
				TeamButton[2].transform.GetChild(0).GetComponent<Text>().text = pickedOption;
				pickedOption = string.Empty;
				
				
			}
			else if(i == 3)
			{	
				TeamButton[3].transform.GetChild(0).GetComponent<Text>().text = pickedOption;
				pickedOption = string.Empty;
				
				
			}
			else if(i == 4)
			{				
				// Compares array references, not contents, so only a set passed in from options[0]
				// to [3] matches.
				if(names == optionsList[0])
				{
					TeamButton[0].transform.GetChild(0).GetComponent<Text>().text = pickedOption;
					pickedOption = string.Empty;
					Team1Control = true;
					Team2Control = false;
					Team3Control = false;
					Team4Control = false;
				}
				else if(names == optionsList[1])
				{
					TeamButton[1].transform.GetChild(0).GetComponent<Text>().text = pickedOption;
					pickedOption = string.Empty;
					Team1Control = false;
					Team2Control = true;
					Team3Control = false;
					Team4Control = false;
				}
				else if(names == optionsList[2])
				{
					TeamButton[2].transform.GetChild(0).GetComponent<Text>().text = pickedOption;
					pickedOption = string.Empty;
					Team1Control = false;
					Team2Control = false;
					Team3Control = true;
					Team4Control = false;
				}
				else if(names == optionsList[3])
				{
					TeamButton[3].transform.GetChild(0).GetComponent<Text>().text = pickedOption;
					pickedOption = string.Empty;
					Team1Control = false;
					Team2Control = false;
					Team3Control = false;
					Team4Control = true;
				}
				
			}
		}
	}
	#endregion
	#region function Reset questions
	// Reset Question UI
	public void resetQuestions()
	{
		pickedOption = string.Empty;
				
		// Int Random.Range excludes the upper bound, giving 0 to 9, one of the ten questions.
		questionCount = Random.Range(0,question.Length);
		gameObject.transform.GetChild(1).GetComponent<Text>().text = question[questionCount];
		// Passes the options array at the same index as the question, keeping each question paired
		// with its set.
		setOptions(options[questionCount]);
	}
		#endregion
		#region function QuestionButton
		// Question Button Is Pressed
	public void OnQuestionButtonClick(int type)
	{
		// Button type maps to flags as 0 to Team1Control, 1 to Team4Control, 2 to Team2Control,
		// and any other value to Team3Control.
		if(type == 0)
		{			
			if(Team1Control == true)
			{
					// A right answer pays 50 coins before the random reward is added.
					GameManager.SharedInstance.increaseORdecreaseGold(50);
				// Example: with 20 batsman runs, p is 5 and max is 45, so the reward falls between
				// 5 and 44. With zero runs, both bounds are 0.
				p = Mathf.FloorToInt(GameStates.runsByBatsman *0.25f);
				min = p;
				max = p + (GameStates.runsByBatsman * 2);
				// The int form of Random.Range excludes max, so the top value p + 2 * runs is
				// never paid.
				int reward = Random.Range(min, max);
				
				points.text = ""+reward;
				GameManager.SharedInstance.increaseORdecreaseGold(reward);
				
					renderPointsToaster(true);
					
					
			}
			else 
			{
				renderPointsToaster(false);
		}
		}
		else if(type == 1)
		{
			// Type 1 answers for TeamButton[3], whose right answer is marked by Team4Control.
			if(Team4Control == true)
			{
				GameManager.SharedInstance.increaseORdecreaseGold(50);
				p = Mathf.FloorToInt(GameStates.runsByBatsman *0.25f);
				
				max = p + (GameStates.runsByBatsman * 2);
				int reward = Random.Range(p, max);
				
				
				points.text = ""+reward;
				GameManager.SharedInstance.increaseORdecreaseGold(reward);
				renderPointsToaster(true);
			}
			else 
			{
				renderPointsToaster(false);
			}
			
		}
		else if(type == 2)
		{
			// Type 2 answers for TeamButton[1], which is paired with Team2Control.
			if(Team2Control == true)
			{
				GameManager.SharedInstance.increaseORdecreaseGold(50);
				p = Mathf.FloorToInt(GameStates.runsByBatsman *0.25f);
				
				max = p + (GameStates.runsByBatsman * 2);
				int reward = Random.Range(p, max);
				
				points.text = ""+reward;
				GameManager.SharedInstance.increaseORdecreaseGold(reward);
				
				renderPointsToaster(true);
			}
			else 
			{
				renderPointsToaster(false);
			}
			
		}
		else 
		{
			// Every type other than 0, 1 and 2 answers for TeamButton[2] through Team3Control.
			if(Team3Control == true)
			{
				GameManager.SharedInstance.increaseORdecreaseGold(50);
				p = Mathf.FloorToInt(GameStates.runsByBatsman *0.25f);
				
				max = p + (GameStates.runsByBatsman * 2);
				
				int reward = Random.Range(p, max);
				
				
				points.text = ""+reward;
				GameManager.SharedInstance.increaseORdecreaseGold(reward);
				
				renderPointsToaster(true);
			}
			else 
			{
				renderPointsToaster(false);
			}
			
		}
	
	}
		#endregion
	
		/// <summary>
		/// Shows the matching toast child, plays the success or fail sound, and then starts the
		/// three-second return to the menu.
		/// </summary>
		void renderPointsToaster(bool isCorrect)
		{
			if(isCorrect == true)
			{
				toastObject.transform.GetChild(0).gameObject.SetActive(false);
				toastObject.transform.GetChild(1).gameObject.SetActive(true);
	SuccessCorrectAnswer ();
				
			}
			else 
			{
				toastObject.transform.GetChild(0).gameObject.SetActive(true);
				toastObject.transform.GetChild(1).gameObject.SetActive(false);
			FailCorrectAnswer ();
			}
			toastObject.transform.localScale = Vector3.one;
			// Started by name, so it can be stopped by the same string.
			StartCoroutine("resetandgotomenu");
		}
		//To Invoke Toast Window
		IEnumerator resetandgotomenu()
		{
			// Waits three seconds of scaled time; a timeScale of 0 holds the toast on screen.
			yield return new WaitForSeconds(3f);
			toastObject.transform.localScale = Vector3.zero;
			
			GameManager.SharedInstance.inningsendscreen.transform.localScale = Vector3.zero;
			// Reaches the GUIManager through child 3 of the GameManager object to reset the game
			// state to the main menu.
			GameManager.SharedInstance.gameObject.transform.GetChild (3).GetComponent<GUIManager>().Reset_GameState_To_MainMenu();
	
		}
	
	#region Audio For Correct And Fail Answer
		/// <summary>
		/// Played once, without looping, at this screen's transform when the answer is right or
		/// wrong.
		/// </summary>
		public AudioClip questionSuccess;
		public AudioClip questionFail;
	
		void SuccessCorrectAnswer()
		{
			MySound.playSound (questionSuccess,transform,false);
		}
	
		void FailCorrectAnswer()
		{
			MySound.playSound (questionFail,transform,false);
	
		}
	
	#endregion
}
