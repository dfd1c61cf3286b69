/*
 * Shows a dialogue made of story entries with a typewriter effect. Play takes a comma-separated
 * list of story ids and shows the first entry. Each button click then either finishes the line
 * that is typing or moves to the next entry. Entries are read from the GdsStory table, and unknown
 * ids are skipped. After the last id the view clears its texts, deactivates itself and posts
 * CloseDialogeViewAction. Play posts OpenDialogeViewAction after the first entry has been started.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class DialogueView : ViewBase<DialogueModelView>
    {
        [SerializeField]
        protected Text ContentTxt;

        [SerializeField]
        protected Text NameTxt;

        [SerializeField]
        protected Image HeroPic;

        [SerializeField]
        protected Button Btn;

        /// <summary>
        /// Seconds between typed characters, used as the InvokeRepeating interval.
        /// </summary>
        [SerializeField]
        protected float fontSpeed = 0.04f;

        /// <summary>
        /// True while the typewriter runs, so a click completes the text instead of advancing.
        /// </summary>
        private bool _isTextAniPlaying;
        /// <summary>
        /// Play sets this to false, and it becomes true once every id has been consumed.
        /// </summary>
        private bool _isAniOver;
        private int _currentTypeCount = 0;
        private string _needToShowText = null;

        private string[] ids;

        /// <summary>
        /// Index of the next id to show, not the one currently on screen.
        /// </summary>
        private int _currentDialogueCount;

        public static System.Action OpenDialogeViewAction;

        public static System.Action CloseDialogeViewAction;
        
        protected void Start()
        {
            Btn.onClick.AddListener(OnBtnClick);
        }

        private void OnBtnClick()
        {
            if (_isTextAniPlaying)
            {
                _isTextAniPlaying = false;
                // Invoke calls are matched by the method's name as a string, so renaming
                // TypeInText breaks these calls.
                CancelInvoke("TypeInText");
                ContentTxt.text = _needToShowText;
            }
            else
            {
                StartDialogue();
            }
        }

        protected override void Refresh(object dataChangedInfos = null)
        {
            
        }

        private void ShowTextByAni(string value)
        {
            CancelInvoke("TypeInText");
            _currentTypeCount = 0;
            _isTextAniPlaying = true;
            _needToShowText = value;
            // The first character step runs at once, with zero delay.
            InvokeRepeating("TypeInText", 0, fontSpeed);
        }

        private void TypeInText()
        {
            // The count runs from 0 up to Length, so the last tick shows the whole string. For
            // "Hi" the ticks show "", "H" and "Hi", and the fourth tick stops.
            if (_currentTypeCount > _needToShowText.Length)
            {
                _isTextAniPlaying = false;
                CancelInvoke("TypeInText");
            }
            else
            {
                ContentTxt.text = _needToShowText.Substring(0, _currentTypeCount);
                _currentTypeCount++;
            }
            
        }

        private void StartDialogue()
        {
            // All ids have been used, so the dialogue closes.
            if (_currentDialogueCount >= ids.Length)
            {
                _isAniOver = true;
                NameTxt.text = string.Empty;
                ContentTxt.text = string.Empty;
                gameObject.SetActive(false);
                Utility.SafePostEvent(CloseDialogeViewAction);
            }
            else
            {
                int id;
                // A part that is not a number leaves id at 0, which is then looked up like any
                // other id.
                int.TryParse(ids[_currentDialogueCount], out id);

                Story story = Singleton<GdsManager>.Instance.GetGds<GdsStory>().GetItemById(id);

                // For a missing story the name and picture are cleared and the call recurses to
                // the next id. Several misses in a row recurse once each and may end in the
                // closing branch.
                if (story == null)
                {
                    NameTxt.text = string.Empty;
                    _currentDialogueCount++;
                    HeroPic.sprite = null;
                    StartDialogue();
                }
                else
                {
                    NameTxt.text = LangUtil.GetString(story.RoleName);
                    ShowTextByAni(LangUtil.GetString(story.Explain));

                    // The portrait path is built from the story's RolePic. If no sprite loads, the
                    // image is hidden rather than left with the old picture.
                    Sprite sprite = Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/CommonSprite/" + story.RolePic);

                    if (sprite != null)
                    {
                        HeroPic.gameObject.SetActive(true);
                        HeroPic.sprite = sprite;
                    }
                    else
                    {
                        HeroPic.gameObject.SetActive(false);
                    }

                    _currentDialogueCount++;
                }
            }
        }

        public void Play(string idstr)
        {
            _isAniOver = false;
            ids = idstr.Split(',');
            _currentDialogueCount = 0;
            StartDialogue();

            // If every id was missing, this open event is posted after the close event.
            Utility.SafePostEvent(OpenDialogeViewAction);
        }

        public bool IsAniOver()
        {
            return _isAniOver;
        }
    }
}
