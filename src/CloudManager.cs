/*
 * Spawns drifting clouds from a pool of child CloudController objects. Init picks the horizontal
 * spawn band, optionally shows 4 to 7 clouds at once, and clears bIsWaiting. Update then waits 1
 * to 3 seconds through WaitSpawning, and SpawnCloud reuses the first inactive child. SpawnCloud
 * clears bIsWaiting again, which restarts the cycle.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CloudManager : MonoBehaviour
{

    private enum CloudType
    {
        Type1,
        Type2,
        Type3,
        Type4
    }

    private enum Direction
    {
        Left,
        Right
    }

    private GameObject[] cloudGO;
    
    private Transform _transform;

    private int iWait;
    private int iSpawnPostXMin = 300;
    private int iSpawnPostXMax = 600;

    private int iSpawnMidPostXMin = 160;
    private int iSpawnMidPostXMax = 280;
    private int iSpawnPostYMin = -280;
    private int iSpawnPostYMax = 280;

    private int iDurationMin = 12;
    private int iDurationMax = 18;

    /// <summary>
    /// Speed range for each cloud type; rows follow CloudType and TrainingSpriteEnum.CloudType.
    /// E.g. Type3 draws 50 to 59, since the upper bound of the integer Random.Range is exclusive.
    /// </summary>
    private int[,] iSpeed = new int[,] 
       {{35,45},
        {20,30},
        {50,60},
        {65,75}};

    /// <summary>
    /// Spawn distance from the centre, overwritten by Init.
    /// </summary>
    int[] iSpawnRangeX = new int[] {300, 600};

    public static CloudManager instance;

    private bool bIsWaiting = true;

    private void Awake()
    {
        instance = this;
    }

    public void Init(bool isBackFromBattle)
    {
        // After a battle, clouds use the narrower band nearer the centre and fill the sky at once.
        if (isBackFromBattle)
        {
            iSpawnRangeX[0] = iSpawnMidPostXMin;
            iSpawnRangeX[1] = iSpawnMidPostXMax;

            SpawnCloudImme();
        }
        else
        {
            iSpawnRangeX[0] = iSpawnPostXMin;
            iSpawnRangeX[1] = iSpawnPostXMax;
        }

        bIsWaiting = false;
    }

    private void Update()
    {
        if (!bIsWaiting)
        {
            // The integer range gives a wait of 1, 2 or 3 seconds.
            iWait = UnityEngine.Random.Range(1, 4);
            StartCoroutine("WaitSpawning" , (float)iWait);
            bIsWaiting = true;
        }
    }

    private IEnumerator WaitSpawning(float fWait)
    {
        yield return new WaitForSeconds(fWait);

        SpawnCloud(false);
    }

    private void SpawnCloud(bool isImme)
    {
        int iDirect = 0;
        int iPositionX = iSpawnPostXMin;
        int iPositionY = iSpawnPostYMin;

        int iCloudDuration = iDurationMin;

        int iCloudSpeed = 0;
        int iMoveDirection = 1;
        Vector2 v2CloudPos;

        int iRandomCloudChoice = UnityEngine.Random.Range(0, Enum.GetValues(typeof(CloudType)).Length);
        iDirect = UnityEngine.Random.Range(0, Enum.GetValues(typeof(Direction)).Length);

        iPositionX = UnityEngine.Random.Range(iSpawnRangeX[0], iSpawnRangeX[1]);
        iPositionY = UnityEngine.Random.Range(iSpawnPostYMin, iSpawnPostYMax);
        iCloudDuration = UnityEngine.Random.Range(iDurationMin, iDurationMax);

        iCloudSpeed = UnityEngine.Random.Range(iSpeed[iRandomCloudChoice, 0], iSpeed[iRandomCloudChoice, 1]);

        // Direction 0 starts on the right and moves left; 1 mirrors X and moves right. E.g. X 400
        // with direction 1 starts at -400 with a positive speed.
        switch (iDirect)
        {
            case 0:
                iMoveDirection = -1;
                v2CloudPos = new Vector2(iPositionX, iPositionY);
                break;
            case 1:
                iMoveDirection = 1;
                v2CloudPos = new Vector2(-iPositionX, iPositionY);
                break;
            default:
                iMoveDirection = -1;
                v2CloudPos = new Vector2(iPositionX, iPositionY);
                break;
        }

        string strCloudType = TrainingSpriteEnum.GetInstance().CloudType[iRandomCloudChoice];
       
        // If every child is active, no cloud spawns this round, but the cycle still continues.
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                t.gameObject.GetComponent<CloudController>().InitCloud(v2CloudPos,
                                                                       iCloudDuration,
                                                                       iCloudSpeed * iMoveDirection,
                                                                       strCloudType,
                                                                       isImme);
                break;
            }
        }
      
        bIsWaiting = false;
    }

    private void SpawnCloudImme()
    {
        int iSpawnCount = UnityEngine.Random.Range(4, 8);

        for (int i = 0; i < iSpawnCount; i++)
        {
            SpawnCloud(true);
        }
    }

}
