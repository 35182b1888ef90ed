/*
 * Sits on the main camera and keeps one quest arrow for each active, tracked quest, each a copy of
 * the arrow template named after its quest.
 */
using System.Collections.Generic;
using UnityEngine;
using PixelCrushers.DialogueSystem;

public class WorldExplorer : MonoBehaviour {
	public GameObject questArrowTemplate;
	private List<GameObject> _questArrows = new List<GameObject>();

	//---------------------------------------------------------------------
	public void createQuestArrows() {
		for (int i = 0; i < _questArrows.Count; i++) {
			Destroy(_questArrows[i]);
		}
		_questArrows.Clear();
		foreach (string quest in QuestLog.GetAllQuests()) {
			if (QuestLog.IsQuestActive(quest) && QuestLog.IsQuestTrackingEnabled(quest)) {
				GameObject arrow = NGUITools.AddChild(gameObject, questArrowTemplate);
				arrow.name = quest;
				_questArrows.Add(arrow);
			}
		}
	}
}
