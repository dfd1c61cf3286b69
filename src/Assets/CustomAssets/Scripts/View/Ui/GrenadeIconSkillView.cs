/*
 * Drives a grenade skill button: it shows the skill's name and remaining count, and lets the
 * player drag from the icon to aim a grenade on the terrain. A drag start creates a ground marker
 * instance. Each LateUpdate moves that marker to where the pointer ray hits the terrain, clamped
 * to a ring around the hero, and draws the icon at the marker's screen point. Releasing over the
 * cancel rectangle posts the don't-use event. Releasing anywhere else posts the end-use event and
 * starts a cooldown that drains a fill mask. The _isDrag and _isColdingTime flags tie the drag
 * handlers, the per-frame update and the cooldown coroutine together.
 */
using System.Collections;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Assets.CustomAssets.Scripts.Model.Player;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class GrenadeIconSkillView : ViewBase<GrenadeIconSkillModelView>
    {
        [SerializeField] protected Image SkillImage;
        [SerializeField] public Text SkillCountText;
        [SerializeField] public Text NameCountText;
        [SerializeField] protected GameObject BlobShadowProjectorGrenade;
        [SerializeField] protected RectTransform CancelGrenadeRect;
        [SerializeField] protected Image ColdingMaskImage;
        [SerializeField] protected Image CancelAnimationImage;
        [SerializeField] protected float AnimationScale;
        [SerializeField] protected float AnimationTime;
        /// <summary>
        /// Cached responder on this object; the drag events are static and fire for every
        /// responder, so each handler compares against this one and ignores drags on other buttons.
        /// </summary>
        private PointerResponser _pointerResponser;                         //响应点击类
        private Vector3 _initPosition;                                      //技能按钮初始位置
        private GameObject _blobShadowProjectorGrenade;                     //拖出实例对象
        private bool _isDrag;                                               //是否为拖出
        private bool _isColdingTime;                                        //是否在冷却时间中
        private Coroutine _coldingCoroutine;                                //冷却时间协程对象
        /// <summary>
        /// Together with _isCancleSmallAnim, this flag makes each scale tween start once, when the
        /// pointer enters or leaves the cancel area, instead of a new tween every frame.
        /// </summary>
        private bool _isCancleBigAnim;                                      //是否在取消手雷技能动画放大过程中
        private bool _isScaleMax;                                           //动画是否完成放大过程
        private bool _isCancleSmallAnim;                                    //是否在取消手雷技能动画减小过程中
        private bool _isScaleMin;                                           //动画是否完成减小过程
        /// <summary>
        /// Ground distances from the hero, in world units; SetGrenadeRange keeps the marker between
        /// MinGrenadeRange and MaxGrenadeRange.
        /// </summary>
        private const float MaxGrenadeRange = 15;                           //最大手雷技能范围
        private const float MinGrenadeRange = 5;                            //最小手雷技能范围
        private const float NotThrowRange = 1.5f;                           //不使用手雷技能范围

        protected override void Refresh(object dataChangedInfos = null)
        {
            NameCountText.text = ModelView.SkillName;
            SkillCountText.text = ModelView.SkillCount.ToString();
        }

        protected void OnEnable()
        {
            // Captured on every enable so that OnEndDragEvent can return the dragged icon to its
            // resting spot.
            _initPosition = SkillImage.transform.localPosition;
            _pointerResponser = GetComponent<PointerResponser>();
            // Subscriptions are made here and removed in OnDisable, so a disabled button gets no
            // drag or skill events.
            PointerResponser.BeginDragEvent += OnBeginDragEvent;
            PointerResponser.EndDragEvent += OnEndDragEvent;
            OrderManager.UnitSkillEvent += OnUnitSkillEvent;
        }

        protected void OnDisable()
        {
            PointerResponser.BeginDragEvent -= OnBeginDragEvent;
            PointerResponser.EndDragEvent -= OnEndDragEvent;
            OrderManager.UnitSkillEvent -= OnUnitSkillEvent;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The cooldown coroutine is started through Utility rather than on this component, so
            // it is stopped through Utility as well.
            if (_coldingCoroutine != null)
            {
                Utility.UtilityStopCoroutine(_coldingCoroutine);
            }
        }

        /// <summary>
        /// 开始拖出方法
        /// </summary>
        /// <param name="pointerResponser"></param>
        /// <param name="pointerEventData"></param>
        private void OnBeginDragEvent(PointerResponser pointerResponser, PointerEventData pointerEventData)
        {
            if (pointerResponser != _pointerResponser)
            {
                return;
            }
            // A drag that starts during cooldown or with no charges never sets _isDrag, so the
            // matching end-drag is ignored too.
            if(_isColdingTime)
            {
                return;
            }
            //如果技能可用
            if (ModelView.SkillCount > 0)
            {
                SkillImage.gameObject.SetActive(true);
                Utility.SafePostEvent(OrderManager.GrenadeStartUseAction);
                // Unity's == null is true for a destroyed object, so the marker destroyed at the
                // end of the last drag is replaced by a fresh instance here.
                if (_blobShadowProjectorGrenade == null)
                {
                    _blobShadowProjectorGrenade = Object.Instantiate(BlobShadowProjectorGrenade);
                }
                // Positions the marker at once, so it does not appear at the prefab's position for
                // the first frame.
                FollowInputPos();
                _isDrag = true;
            }
        }

        private void LateUpdate()
        {
            if (_isDrag)
            {
                if (_isColdingTime)
                {
                    return;
                }
                if (ModelView.SkillCount > 0)
                {
                    FollowInputPos();
                    // The icon follows the clamped marker rather than the raw pointer, so it stops
                    // at the range edge while the pointer keeps moving.
                    SkillImage.transform.position = Camera.main.WorldToScreenPoint(_blobShadowProjectorGrenade.transform.position);
                    if (IsInCancelGrenade())
                    {
                        _isCancleSmallAnim = false;
                        if (!_isCancleBigAnim)
                        {
                            _isCancleBigAnim = true;
                            CancelAnimationImage.transform.DOScale(Vector3.one * AnimationScale, AnimationTime);
                        }
                    }
                    else
                    {
                        _isCancleBigAnim = false;
                        if (!_isCancleSmallAnim)
                        {
                            _isCancleSmallAnim = true;
                            CancelAnimationImage.transform.DOScale(Vector3.one, AnimationTime);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 结束拖出方法
        /// </summary>
        /// <param name="pointerResponser"></param>
        /// <param name="pointerEventData"></param>
        private void OnEndDragEvent(PointerResponser pointerResponser, PointerEventData pointerEventData)
        {
            if (pointerResponser != _pointerResponser)
            {
                return;
            }
            // Only a drag that actually started is finished; cooldown and a zero count both leave
            // _isDrag false at the start of a drag.
            if (_isColdingTime || !_isDrag)
            {
                return;
            }
            if (ModelView.SkillCount > 0)
            {
                SkillImage.gameObject.SetActive(false);
                SkillImage.transform.localPosition = _initPosition;
                if (_blobShadowProjectorGrenade != null)
                {
                    Object.Destroy(_blobShadowProjectorGrenade);
                }
                _isDrag = false;
                // The cancel test uses the pointer position at release, so dropping inside the
                // cancel rectangle consumes no charge and starts no cooldown.
                if (IsInCancelGrenade())
                {
                    Utility.SafePostEvent(OrderManager.GrenadeDontUseAction);
                    _isCancleBigAnim = false;
                    if (!_isCancleSmallAnim)
                    {
                        _isCancleSmallAnim = true;
                        // Shrinks the cancel highlight back to normal size if it was enlarged
                        // during the drag.
                        CancelAnimationImage.transform.DOScale(Vector3.one, AnimationTime);
                    }
                }
                else
                {
                    Utility.SafePostEvent(OrderManager.GrenadeEndUseAction);
                    // Cooldown length comes from the model view; while it runs, both drag handlers
                    // and LateUpdate do nothing.
                    if (!_isColdingTime)
                    {
                        _isColdingTime = true;
                        _coldingCoroutine = Utility.UtilityStartCoroutine(ColdingTimeMask(ModelView.SkillColdingTime));
                    }
                }
            }
        }

        /// <summary>
        /// 更新数量方法
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void OnUnitSkillEvent(Skill arg1, GameObject arg2)
        {
            // The shown count is the model's count minus one, and the shared battle data for this
            // skill id is decremented. For example, a model count of 3 shows "2". The event's two
            // arguments are not read.
            SkillCountText.text = (ModelView.SkillCount - 1).ToString();
            NoObjSingleton<BattleData>.Instance.SkillData[ModelView.SkillId].SkillCount--;
        }

        /// <summary>
        /// 技能图标跟随鼠标
        /// </summary>
        private void FollowInputPos()
        {
            // Nothing to move until a drag has created the marker.
            if (_blobShadowProjectorGrenade == null)
            {
                return;
            }

            //射线检测鼠标点击位置
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // All hits along the ray are checked, so UI or units in front of the ground do not
            // block aiming. The first hit in the array that is terrain wins.
            var hits = Physics.RaycastAll(ray);
            foreach (RaycastHit hit in hits)
            {
                if (hit.collider.gameObject.layer == LayerMask.NameToLayer("TerrainLayers"))
                {
                    // The throw origin is the hero model stored under this skill's HeroId in the
                    // scene manager's list. If no hit is terrain, the marker stays where it was.
                    _blobShadowProjectorGrenade.transform.position = SetGrenadeRange(Singleton<PveSceneManager>.Instance.HeroModelList[ModelView.HeroId].transform.position, hit.point);
                    return;
                }
                else if (hit.collider.gameObject.layer == LayerMask.NameToLayer("Default") && hit.collider.gameObject.name == "pve_terrain")
                {
                    _blobShadowProjectorGrenade.transform.position = SetGrenadeRange(Singleton<PveSceneManager>.Instance.HeroModelList[ModelView.HeroId].transform.position, hit.point);
                    return;
                }
            }
        }

        /// <summary>
        /// 图标拖拽过程中是否为取消手雷技能
        /// </summary>
        /// <returns></returns>
        private bool IsInCancelGrenade()
        {
            Vector3 rightTopOffset = new Vector3();
            Vector3 leftBottomOffset = new Vector3();
            // Converts the cancel rectangle's corners to screen pixels so they can be compared
            // directly with Input.mousePosition.
            Utility.GetScreenPositionFromCorner(CancelGrenadeRect, out leftBottomOffset, out rightTopOffset);
            // Both axes are tested with inclusive bounds, so a pointer exactly on the edge counts
            // as inside.
            if (Input.mousePosition.x >= leftBottomOffset.x && Input.mousePosition.x <= rightTopOffset.x)
                if (Input.mousePosition.y >= leftBottomOffset.y && Input.mousePosition.y <= rightTopOffset.y)
                {
                    return true;
                }
            return false;
        }

        /// <summary>
        /// 设置手雷技能释放范围
        /// </summary>
        /// <param name="startPos"></param>
        /// <param name="endPos"></param>
        private Vector3 SetGrenadeRange(Vector3 startPos, Vector3 endPos)
        {
            // Distance is measured in 3D, including height. With the hero at the origin: a hit at
            // (3,0,0) is pushed out to (5,0,0), a hit at (10,0,0) is kept, and a hit at (20,0,0)
            // is pulled back to (15,0,0).
            Vector3 direction = Vector3.Normalize(endPos - startPos);
            float distance = Vector3.Distance(startPos, endPos);
            // If the hit equals the hero position, Unity normalizes the zero vector to zero, so
            // this branch returns the hero position itself.
            if (distance <= MinGrenadeRange)
            {
                return startPos + MinGrenadeRange * direction;
            }
            else if (MinGrenadeRange < distance && distance <= MaxGrenadeRange)
            {
                return endPos;
            }
            else if (distance > MaxGrenadeRange)
            {
                return startPos + MaxGrenadeRange * direction;
            }
            return endPos;
        }

        /// <summary>
        /// 显示蒙版部分的计时
        /// </summary>
        /// <param name="time"></param>
        private IEnumerator ColdingTimeMask(float time)
        {
            // The mask starts full and loses deltaTime/time each frame. For example, with time 2
            // at 60 frames per second it drops about 0.0083 per frame and reaches empty after
            // about 2 seconds.
            ColdingMaskImage.fillAmount = 1;
            float tempTime = 0f;
            while (tempTime <= time)
            {
                tempTime += Time.deltaTime;
                ColdingMaskImage.fillAmount -= Time.deltaTime / time;
                yield return null;
            }
            // Clearing this flag is the only thing that re-enables dragging after a throw.
            _isColdingTime = false;
        }
    }
}
