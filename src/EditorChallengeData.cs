/*
 * Supplies a Challenge for testing in the editor. It either fetches the real one at world and
 * index from ChallengeMaster or builds one from the fake* inspector fields below. Outside the
 * editor the whole object switches itself off in Awake.
 */
using UnityEngine;

public class EditorChallengeData : MonoBehaviour
{
	/// <summary>
	/// When true, GetChallenge ignores every fake* field and only world and index matter.
	/// </summary>
	public bool					useRealChallenge;
	
	public int					world;
	public int					index;
	
	public string				fakeId						= "editor data";
	public int					fakeWorld;
	public int					fakeOrder;
	public LevelData.Level		fakeMap;
	public string				fakeRoadPrefabName			= string.Empty;
    public string               fakePropsPrefabName         = string.Empty; 
	public ChallengeType		fakeChallengeType;
	/// <summary>
	/// Three goal slots by default, all zero until set in the inspector.
	/// </summary>
	public int[]				fakeGoals					= new int[3];
	public int					fakeTime					= 45;
	
	public string				fakeAssassinCar;
	public float				fakeInjectionTimer			= 1;
	public int					fakeCarsOnRoadInitial		= 3;
	public float				fakeCarsOnRoadIncreaseTimer	= 10;
	public float				fakeMultiInjectionChance	= 0.15f;
	public int					fakeBonusTarget				= 10;
	public int					fakeBonusIncrement			= 5;
	public float				fakeAssassinRatioStart		= 2;		// starting ratio of all the cars that have to be the assassin car
	public float				fakeSpeedFactor				= 1.1f;

	public string				fakeName					= "Name";
	public string				fakeAvailableCars			= "All cars";
	public string				fakeEvents					= string.Empty;
	
	void Awake()
	{
		// Application.isEditor is false in a built player, so there the object is deactivated at
		// startup.
		if (!Application.isEditor)
		{
			gameObject.SetActive(false);
			return;
		}
	}

	public Challenge GetChallenge()
	{
		Challenge c;
		
		if (useRealChallenge)
		{
			c = ChallengeMaster.GetChallenge(world, index);
		}
		else
		{
			// Most fake fields map to the ChallengeData member of the same stem, but some names
			// differ: fakeCarsOnRoadIncreaseTimer feeds carsOnRoadIncreaseTimerNormal,
			// fakeAvailableCars feeds useSpecificCars, fakeTime feeds timer and
			// fakePropsPrefabName feeds propsPrefab. Each call builds a new MissionPlayerData.
			c = new Challenge(new ChallengeData(fakeId, fakeMap, fakeChallengeType)
			{
				assassinCar				= fakeAssassinCar,
				assassinRatioStart		= fakeAssassinRatioStart,
				bonusIncrement			= fakeBonusIncrement,
				bonusTarget				= fakeBonusTarget,				
				carsOnRoadIncreaseTimerNormal	= fakeCarsOnRoadIncreaseTimer,
				carsOnRoadInitial		= fakeCarsOnRoadInitial,
				events					= fakeEvents,
				goals					= fakeGoals,
				injectionTimer			= fakeInjectionTimer,
				multiCarInjectionChance = fakeMultiInjectionChance,
				name					= fakeName,
				order					= fakeOrder,
				speedFactor 			= fakeSpeedFactor,
				timer					= fakeTime,
				world					= fakeWorld,
				useSpecificCars			= fakeAvailableCars,
				roadsPrefabName			= fakeRoadPrefabName,
				propsPrefab				= fakePropsPrefabName
			}, 
			new MissionPlayerData());
		}
		
		return c;
	}
}
