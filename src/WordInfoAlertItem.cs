/*
 * Fills one word entry: the key goes into keyText, and each value becomes a clone of infoText
 * numbered from 1.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using UnityEngine.UI;
using System.Collections.Generic;

public class WordInfoAlertItem : gdk_base_UI {

    public Text keyText;

    public RectTransform infoContent;

    public Text infoText;

    public void OnData(WordInfoItemModel wordInfoItemModel)
    {
        // Earlier clones are removed first, so switching pages does not stack lines.
        gdk_utils.removeAllChildren(infoContent);
        keyText.text = wordInfoItemModel.key;

        List<WordInfoItemValueModel> models = wordInfoItemModel.value;
        for (int i = 0; i < models.Count; i++){

            var info = models[i];

            Text text = GameObject.Instantiate<Text>(infoText);

            // A first value with type "n" and text "run" reads "1  (n) run".
            text.text = string.Empty + (i + 1).ToString() + "  (" + info.type + ") " + info.str;

            var RT = text.GetComponent<RectTransform>();
            RT.gameObject.SetActive(true);
            RT.SetParent(infoContent,false);
        
        }
    }




}
