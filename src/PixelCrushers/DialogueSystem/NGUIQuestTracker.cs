/*
 * Rebuilds an NGUI table of labels that lists each active, tracked quest and its entries. Every
 * trigger ends in UpdateTracker: the delayed start, tracking being toggled, a conversation ending,
 * or the ForceUpdate context menu. UpdateTracker starts a coroutine that refreshes the quest
 * arrows on the main camera's WorldExplorer and clears the table. After one second it clears the
 * table again, then adds a title label plus one label per assigned entry, each cloned from
 * questEntryTemplate. The table is looked up by tag when unset. Update repositions it every frame,
 * so labels that were added or destroyed get laid out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    /// <summary>
    /// Tracks active quests and displays the states of the entries.
    /// </summary>
    public class NGUIQuestTracker : MonoBehaviour
    {

        public UITable targetTable = null;
        public GameObject questEntryTemplate;
        public Color questEntryCompleteColour;
        public Color questEntryActiveColour;
        private List<GameObject> lines = new List<GameObject>();

        void Start()
        {
            StartCoroutine(UpdateTrackerAfterOneFrame());
        }

        private IEnumerator UpdateTrackerAfterOneFrame()
        {
            yield return null; // Allow frame for DialogueManager.masterDatabase to instantiate, in case it's still null. 
            UpdateTracker();
        }

        /// <summary>
        /// targetTable is only overwritten when a tagged object is found, so a failed search keeps
        /// any earlier table.
        /// </summary>
        void findTable() {
            GameObject m = GameObject.FindGameObjectWithTag("QuestTrackerTable");
    
        if (m != null)
            {
                targetTable = m.GetComponent <UITable>();

            }
        }

        public void OnQuestTrackingEnabled(string quest)
        {
            UpdateTracker();
            // findTable runs after UpdateTracker here, but the coroutine touches the table only
            // after its one-second wait, so the table found here is already in place by then.
            findTable();
        }

        public void OnQuestTrackingDisabled(string quest)
        {
            UpdateTracker();
        }

        public void OnConversationEnd(Transform actor)
        {
            UpdateTracker();
        }

        private void clearOldQuests() {
            if (targetTable != null)
            {
                for (int i = 0; i < targetTable.GetChildList().Count; i++)
                {
                    // Unity's Destroy takes effect at the end of the frame, so the child list is
                    // cleared by hand straight after.
                    Destroy(targetTable.GetChildList()[i].gameObject);
                }
                targetTable.GetChildList().Clear();
            }
        }

        private IEnumerator delayToRemake() {
            if (GameObject.FindGameObjectWithTag("MainCamera") != null) {
                WorldExplorer w = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<WorldExplorer>();
                if (w != null)
                {
                    w.createQuestArrows();
                }
            }
            lines.Clear();
            clearOldQuests();
            // The table is cleared on both sides of the wait, so labels left over when the rebuild
            // started are gone before new ones are added.
            yield return new WaitForSeconds(1f);
            //---AGAIN -- sometimes it doenst clear due to async issues.
            lines.Clear();
            clearOldQuests();
            //
            foreach (var quest in QuestLog.GetAllQuests())
            {
                // A quest is listed only when it is both active and has tracking enabled.
                if (QuestLog.IsQuestActive(quest) && QuestLog.IsQuestTrackingEnabled(quest))
                {
                    AddQuestTitle(quest);
                    AddQuestEntries(quest);
                }
            }
        }

        [ContextMenu("ForceUpdate")]
        public void UpdateTracker()
        {
            StartCoroutine(delayToRemake());
        }


        private void AddQuestTitle(string quest)
        {
            if (targetTable == null)
            {
                // If no table can be found, the title is skipped without an error.
                findTable();
            }
            if (targetTable != null)
            {
                
                GameObject newText = NGUITools.AddChild(targetTable.gameObject, questEntryTemplate);
                UILabel t = newText.GetComponent<UILabel>();
                t.text = quest;
                newText.name = quest;
                lines.Add(newText);
            }
        }

        private Color GetEntryStyleColor(QuestState aState)
        {
            switch (aState)
            {
                case QuestState.Success:
                return questEntryCompleteColour;
                case QuestState.Active:
                return questEntryActiveColour;
                default:
                // Any state other than Success or Active gets black.
                return new Color(0,0,0);
            }
        }

        public void Update()
        {
            if (targetTable != null)
                targetTable.Reposition();
    
        }

        private void AddQuestEntries(string quest)
        {
            int count = QuestLog.GetQuestEntryCount(quest);
            // Entry numbers run from 1 to count inclusive. A count of 3 reads entries 1, 2 and 3,
            // and a count of 0 adds nothing.
            for (int i = 1; i <= count; i++)
            {
                QuestState state = QuestLog.GetQuestEntryState(quest, i);

                Debug.Log("Entry State is: " + state);
                // Unassigned entries get no label. Unlike AddQuestTitle, this does not look up the
                // table; it uses the one the title step found.
                if (state != QuestState.Unassigned)
                {

                    if (targetTable != null)
                    {
                        GameObject newText = NGUITools.AddChild(targetTable.gameObject, questEntryTemplate);
                        UILabel t = newText.GetComponent<UILabel>();
                        t.text = FormattedText.Parse(QuestLog.GetQuestEntry(quest, i), DialogueManager.MasterDatabase.emphasisSettings).text;
                        newText.name = FormattedText.Parse(QuestLog.GetQuestEntry(quest, i), DialogueManager.MasterDatabase.emphasisSettings).text;
                        t.color = GetEntryStyleColor(state);

                        
                        if (state == QuestState.Success)
                        {
                            // The field name is built from the entry number, so entry 2 reads
                            // "OverrideEntry2OnSuccess". The override replaces only the label
                            // text; the name and the success colour stay.
                            Lua.Result userOverrideSettings = DialogueLua.GetQuestField(quest, "OverrideEntry" + i + "OnSuccess");
                            // The override is used only when the value is not empty and is none of
                            // the strings "nul", "nil" or "null".
                            if (userOverrideSettings.AsString != "nul" && userOverrideSettings.AsString != "nil" && userOverrideSettings.AsString != "null" && userOverrideSettings.AsString != string.Empty)
                            {
                                t.text = FormattedText.Parse(userOverrideSettings.AsString, DialogueManager.MasterDatabase.emphasisSettings).text;
                            }
                        }
                        lines.Add(newText);

                    }
                }
            }
        }
    }

}
