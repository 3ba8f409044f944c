/*
 * Finds guide models by index or guide ID in GameGuideData's shared array, and records finished
 * guides both in local storage and on the models. setGameGuideModelArray must run first, because
 * the lookups and endGuide iterate that array.
 */
using DG.Tweening;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.GDK;

public class GameGuideModule : gdk_base_Imodule
{
    public void showGuide(int guideID,Action callback = null)
    {
        GameGuideModel guideModel = this.getGuideID2GameGuideModel(guideID);
        if (guideModel != null)
        {
        }
    }

    public GameGuideModel getIndex2GameGuideModel(int index)
    {
        foreach (GameGuideModel gguideModel in GameGuideData.gameGuideArray)
        {
            if (index == gguideModel.index)
            {
                return gguideModel;
            }
        }
        return null;
    }

    public GameGuideModel getGuideID2GameGuideModel(int guideID)
    {
        foreach (GameGuideModel gguideModel in GameGuideData.gameGuideArray)
        {
            if (guideID == gguideModel.guideID)
            {
                return gguideModel;
            }
        }
        return null;
    }

    /// <summary>
    /// Finished IDs read from storage are applied to the new models before the array is published,
    /// so a guide ended in an earlier session starts with end set; e.g. stored "2," marks the model
    /// whose guideID is 2.
    /// </summary>
    public void setGameGuideModelArray(GameGuideModel[] gameGuideArray)
    {
        List<int> guideEndList = GameGuideData.guideEndList;
        for (int i = 0; i < guideEndList.Count; i++)
        {
            int endedID = guideEndList[i];
            foreach (GameGuideModel gguideModel in gameGuideArray)
            {
                if (endedID == gguideModel.guideID)
                {
                    gguideModel.end = true;
                }
            }
        }
        GameGuideData.gameGuideArray = gameGuideArray;
    }

    public void endGuide(int guideID)
    {
        // Storage is rewritten only for a new ID, so ending a guide twice saves nothing extra, yet
        // matching models are still marked.
        List<int> guideEndList = GameGuideData.guideEndList;
        if (!(guideEndList.Contains(guideID)))
        {
            guideEndList.Add(guideID);
            GameGuideData.guideEndList = guideEndList;
        }
        
        foreach (GameGuideModel gguideModel in GameGuideData.gameGuideArray)
        {
            if (guideID == gguideModel.guideID)
            {
                gguideModel.end = true;
            }
        }
    }
}
