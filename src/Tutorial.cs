/*
 * Drives tutorial hints with DOTween: a hand that pulses over a target or slides between two
 * objects, and a dialogue bar with text and a chosen background. The hand loops restart themselves
 * from their OnComplete callbacks, so they run until DOKill is called on the hand, as offTutorial
 * does; instance keeps the first Tutorial that wakes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
	public static Tutorial instance;

	[Header("GameObject")]
	public GameObject hand;
	public GameObject toObject;
	public GameObject fromObject;

	public GameObject dialogueBar;
	public Transform[] dialogueBarPositions;
	public Text textOfCharecter;
	public GameObject[] bgsForTutorial;

	public Coroutine textCorutine;
	private void Start()
	{

	}
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}
	private void OnDestroy()
	{
		
	}
	public void MoveHandOnPositionAndClick(GameObject position)
	{
		if (position != null && gameObject.activeSelf)
		{
			hand.SetActive(true);
			hand.transform.position = position.transform.position;
			startClicking(position);
		}
	}

	/// <summary>
	/// Each cycle scales to 1.2 and back over 0.3 s each, moving the hand onto the target between
	/// halves in case it moved.
	/// </summary>
	void startClicking(GameObject position)
	{
		hand.transform.DOKill();
		hand.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f).OnComplete(delegate
		{
			if (position != null)
			{
				hand.transform.position = position.transform.position;
			}
			hand.transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
			{
				startClicking(position);
			}
			);
		}
		);
	}

	public void draggingHand(GameObject from, GameObject to)
	{
		// Killing existing tweens first stops an earlier click or drag loop from fighting this
		// one.
		hand.transform.DOKill();
		fromObject = from;
		toObject = to;
		hand.transform.position = fromObject.transform.position;
		startMovingHand();
	}
	void startMovingHand()
	{
		if (gameObject.activeSelf)
		{
			hand.SetActive(true);
			hand.transform.DOMove(toObject.transform.position, 0.5f, false).OnComplete(() =>
			{
				// The hand is hidden for the return trip and shown again when the next loop
				// starts.
				hand.SetActive(false);
				hand.transform.DOMove(fromObject.transform.position, 0.5f, false).OnComplete(() =>
				 {
					 startMovingHand();
				 }
				 );
			}
			);
		}
	}

	public void typeWordOnDialogueOfCharacter(string text,int bgNumber)
	{

		if (gameObject.activeSelf)
		{
			// The loop body runs at most once, activating only bgsForTutorial[bgNumber], and does
			// nothing when the array is empty.
			for(int i = 0; i < bgsForTutorial.Length; i++)
			{
				bgsForTutorial[bgNumber].SetActive(true);
				break;
			}
			dialogueBar.SetActive(true);
			textOfCharecter.text = text;
			dialogueBar.transform.DOMove(dialogueBarPositions[2].position, 0.3f, false).OnComplete(() => {
				dialogueBar.SetActive(true);
			});
		}
		
	}
	public void offTutorial()
	{
		hand.transform.DOKill();
		hand.SetActive(false);
	}
	public void TurnOffHand()
	{
		hand.SetActive(false);
	}
	public void toggleTutorial()
	{
		
	}

	public void clickOnOnButton(GameObject objectToOff)
	{
		objectToOff.SetActive(false);
	}
}
