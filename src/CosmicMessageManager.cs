/*
 * Stores GameData, a root GameObject, and arrays of message data, logics and simulators, plus a
 * constant equal to 5.
 */
using UnityEngine;

public class CosmicMessageManager
{
	public GameData gameData;

	public GameObject messageRoot;

	public CosmicMessageData[] messages;

	public CosmicMessageLogic[] messageLogics;

	public CosmicMessageSimulator[] messageSimulators;

	public const int COMMUNICATOR_DOODAD_ID = 5;
}
