/*
 * Static guide state: the in-memory model array, and the IDs of finished guides, kept in local
 * storage under guideEndList as comma-separated text.
 */
using DG.Tweening;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.GDK;
using LitJson;

public class GameGuideData
{
    private static GameGuideModel[] _gameGuideArray;
    public static GameGuideModel[] gameGuideArray
    {
        set { _gameGuideArray = value; }
        get { return _gameGuideArray; }
    }

    public static List<int> guideEndList
    {
        set
        {
            // Each ID is followed by a comma, so [3, 7] is stored as "3,7," and an empty list as
            // an empty string.
            string guideEndStr = string.Empty;
            for (int i = 0; i < value.Count; i++)
            {
                string guideID = value[i].ToString();
                if (guideID != string.Empty)
                {
                    guideEndStr = guideEndStr + guideID + ",";
                }
            }
            gdk_localStorage.setString("guideEndList", guideEndStr);
        }
        // Returns a fresh list on each read, so changes persist only when the list is assigned
        // back; empty pieces, like one after the trailing comma, are skipped before int.Parse.
        get
        {
            List<int> guideList = new List<int>();
            if (gdk_localStorage.hasKey("guideEndList"))
            {
                string[] guideStrArray = gdk_utils.Split(gdk_localStorage.getString("guideEndList"), ",");
                foreach (string guide in guideStrArray)
                {
                    if (guide != string.Empty)
                    {
                        guideList.Add(int.Parse(guide));
                    }
                }
            }
            return guideList;
        }
    }
   
}
