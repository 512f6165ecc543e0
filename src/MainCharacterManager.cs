/*
 * Handles a character's coconut basket: touching a coconut adds it if weight allows, and touching
 * a hut empties the basket there, credits the score and spawns hut coconuts. The basket counters
 * live in the shared CharacterStats, which this code both reads and resets. It also respawns the
 * character at its parent on StartTheGame and refreshes the basket label on ShowEmptyBasketCount.
 */
using System;
using UnityEngine;
using System.Collections;

public class MainCharacterManager : MonoBehaviour
{
	public CharacterStats theCharacterStats;

	public GameObject thePickedUpSound;

	public GameObject theBagFullSound;

	public Transform destroyedEffect;

	void Start()
	{
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.StartTheGame);
        BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.ShowEmptyBasketCount);
    }

	private void StartTheGame(Hashtable a_params)
	{
		Respawn();
	}

	void OnTriggerEnter(Collider other)
	{
		// Only objects tagged as the main or an AI character collect or deliver.
		if (gameObject.tag != Literals.MainCharacter && gameObject.tag != Literals.AICharacter)
		{
			return;
		}

		CoconutBehaviour theCoconutBehaviour = other.gameObject.GetComponent<CoconutBehaviour>();
		if (theCoconutBehaviour)
		{
			// Dry coconuts weigh 1 and wet ones 2: with 3 dry and 1 wet in the basket, the weight
			// is 5, and a wet pickup tests 7 against maxBasketWeight.
			int finalWeight = theCharacterStats.coconutsInBasket + theCharacterStats.wetCoconutsInBasket * 2;
			if (theCoconutBehaviour.isWet)
			{
				finalWeight += 2;
			}
			else
			{
				finalWeight += 1;
			}

			if (finalWeight <= theCharacterStats.maxBasketWeight && theCoconutBehaviour.availableForPickup)
			{
				PickupLocalCoconut(theCoconutBehaviour, finalWeight);
			}
		}
		else
		{
			HutManager theHutManager = other.gameObject.GetComponent<HutManager>();
			if (theHutManager)
			{
				// save this score to show paired with this player's name
				int coconutCount = theCharacterStats.coconutsInBasket + theCharacterStats.wetCoconutsInBasket;
				PlayerScore message = new PlayerScore();
				// Points go to the character owning the hut, and this count treats a wet coconut
				// as one, not two.
				message.characterID = theHutManager.theCharacterStats.characterID;
				message.addToScore = coconutCount;
				theCharacterStats.theGameManager.SendMessage(Literals.AddToScore, message);
				message = null;
				
				if (coconutCount > 0)
				{
					GameObject dropCoconutsSound = theHutManager.dropCoconutsSound;
					if (dropCoconutsSound)
					{
						bool soundState = true;
						// Sound defaults to on when no preference has been saved.
						if (BRIRIBEXPreferences.HasKey(Literals.SetSoundState + Literals.ToggleState))
						{
							soundState = BRIRIBEXPreferences.GetBoolForKey(Literals.SetSoundState + Literals.ToggleState);
						}
						if (soundState)
						{
							SoundManager.Create(dropCoconutsSound.transform, other.gameObject);
						}
					}
				}
				// The counters are cleared inside DropCoconuts, so the label is reset to 0 after
				// it.
				DropCoconuts(coconutCount, other.transform);
                DoShowBasketCount(0);
			}
		}
	}

    public void ShowEmptyBasketCount(Hashtable a_params)
    {
        DoShowBasketCount(0);
    }

    private void DoShowBasketCount(int a_finalWeight)
    {
        if (theCharacterStats.basketCount)
        {
            theCharacterStats.basketCount.text = theCharacterStats.characterName + ": " + a_finalWeight + " / " + theCharacterStats.maxBasketWeight;
        }
    }

    private void DropCoconuts(int a_count, Transform a_transform)
	{
		while (a_count > 0)
		{
			// Each coconut appears at a random point within 2 units of the hut and is parented to
			// it.
			Vector3 pos = a_transform.position + UnityEngine.Random.insideUnitSphere * 2;
			Transform theCoconut = Instantiate(theCharacterStats.theCoconutInTheHut, pos, Quaternion.identity) as Transform;
			theCoconut.parent = a_transform;
			--a_count;
		}
		theCharacterStats.wetCoconutsInBasket = 0;
		theCharacterStats.coconutsInBasket = 0;
	}

	private void Respawn()
	{
		// Respawn moves the character to its parent's position and rotation, so the parent marks
		// the start point.
		transform.position = transform.parent.position;
		transform.rotation = transform.parent.rotation;
	}

    private void PickupLocalCoconut(CoconutBehaviour a_coconutBehaviour, int a_finalWeight)
    {
        if (a_coconutBehaviour.isWet)
        {
            theCharacterStats.wetCoconutsInBasket++;
        }
        else
        {
            theCharacterStats.coconutsInBasket++;
        }
        DoShowBasketCount(a_finalWeight);
        ShowDestroyedEffect(a_coconutBehaviour.transform.position);
        DoPlaySound(a_finalWeight, a_coconutBehaviour.gameObject);
        // RequireReceiver makes Unity log an error if the spawner has no PickedUp method.
        a_coconutBehaviour.spawner.gameObject.SendMessage(Literals.PickedUp, a_coconutBehaviour.gameObject, SendMessageOptions.RequireReceiver);        
    }

    private void DoPlaySound(int a_finalWeight, GameObject a_gameObject)
    {
        GameObject theSoundFx;
        // The full-bag sound plays only when this pickup lands exactly on the maximum.
        if (a_finalWeight == theCharacterStats.maxBasketWeight)
        {
            theSoundFx = theBagFullSound;
        }
        else
        {
            theSoundFx = thePickedUpSound;
        }
        if (theSoundFx)
        {
            bool soundState = true;
            if (BRIRIBEXPreferences.HasKey(Literals.SetSoundState + Literals.ToggleState))
            {
                soundState = BRIRIBEXPreferences.GetBoolForKey(Literals.SetSoundState + Literals.ToggleState);
            }
            if (soundState)
            {
                SoundManager.Create(theSoundFx.transform, a_gameObject.transform.position, a_gameObject.transform.parent);
            }
        }
    }

    [RPC]
	private void ShowDestroyedEffect(Vector3 a_position)
	{
		if (destroyedEffect)
		{
			Transform dEffect = (Transform)Instantiate(destroyedEffect, a_position, Quaternion.identity);
			// Effects are parented to the shared PickupManager and destroyed after 5 seconds.
			dEffect.parent = PickupManager.sharedInstance.transform;
			Destroy(dEffect.gameObject, 5);
		}
	}
}
