/*
 * Drives one step of an effect, chosen from an EffectPar's effect list by its istep. EffectParse
 * hides the object, places it on the sender or target, and turns it by the configured direction.
 * It then picks a per-frame tracker for a standing, parabolic, straight or linking effect, and
 * Update runs that tracker every frame. Trackers call NextEffect at their trigger points, which
 * hands the same EffectPar to the trigger callback. They finish by passing this transform to the
 * destroy callback, and PlayShow and PlayHide add audio and staged child activation to the base
 * show and hide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Effect
{
    public class EffectRun : EffectFather
    {
        private string _skillId;
        private Action _actRun;
        /// <summary>
        /// _v3Temp is the moving point along the path and _v3Aim the fixed destination; for
        /// Parabola both have y set to 0 so the flight is measured on the ground plane.
        /// </summary>
        private Vector3 _v3Temp;
        private Vector3 _v3Aim;
        /// <summary>
        /// _fS is the start-to-aim distance taken at parse time, and _fSpeed is the units per
        /// second derived from it, used as the MoveTowards step.
        /// </summary>
        private float _fS;
        private float _fSpeed;
        private float _fY;
        private Vector3 _v3Last;
        /// <summary>
        /// _fcY is the base height: 2 for skills, links and parabolas, otherwise the anchor's own
        /// y; following and arrival snap to it.
        /// </summary>
        private float _fcY;
        private EffectEnum _eType;
        private Transform _sender;
        private Transform _target;
        private EffectPar _ep;
        private EffectInfo _efin;

        /// <summary>
        /// _istep starts at the step being played and is raised by each NextEffect call on this
        /// object.
        /// </summary>
        private int _istep = 0;

        //是否触发过
        private bool _tried = false;

        /// <summary>
        /// _triedI indexes the next triggerTime entry to wait for; _triTime holds the seconds
        /// accumulated toward it.
        /// </summary>
        private int _triedI = 0;
        private float fstep = 0;

        /// <summary>
        /// _showi counts tracker calls up to 3 so that PlayShow runs once, on the second call.
        /// </summary>
        private int _showi = 0;

        private Action<EffectPar> _actTri;
        private Func<EffectInfo, GameObject> _actCreate = null;

        private Action<Transform> _actDestroy = null;
        private LineRenderer _lr;

            
         /// <summary>
         /// Parabola peak height above _fcY and flight time; EffectParse overwrites both for
         /// Parabola steps.
         /// </summary>
         private float _fH = 10.5f;
          private float _fT = 0.5f;

        private Vector3 v3_h = new Vector3(0 , 0 ,0);

        /// <summary>
        /// Seconds since parse or since PlayShow; the object is released once this reaches the
        /// step's endTime.
        /// </summary>
        private float _endTime = 0.5f;

        private float _triTime = 0.5f;

        /// <summary>
        /// Two-point buffer reused for the link line's endpoints.
        /// </summary>
        private Vector3[] _lrp = new Vector3[2];

        private bool _isSkill;

        /// <summary>
        /// Optional sound, played on show and stopped on hide, and only touched when it has a clip.
        /// </summary>
        public AudioSource _as = null;

        //音效循环
        public bool _soundLoop = false;

        //解析
        public void EffectParse(EffectPar ep, Action<EffectPar> actTri, Func<EffectInfo, GameObject> actCrea, Action<Transform> actDes)
        {
            // Hiding first and resetting every counter lets the same instance be parsed again for
            // a new step without values left over from the previous one.
            PlayHide();

            _ep = ep;

            _isSkill = ep.isSkill;
            _showi = 0;
            _efin = ep.effect[ep.istep];
            _actTri = actTri;
            _actDestroy = actDes;
            _endTime = 0;

            _istep = ep.istep;
            _sender = ep._sender;
            // With no target array the target stays null; otherwise the entry at _itarget is used.
            _target = ep._target == null ? null : ep._target[ep._itarget];

            _triTime = 0;

            _triedI = 0;
            _tried = false;
            _endTime = 0;


            // A missing step, sender or target releases the object at once through the destroy
            // callback and returns before any tracker is chosen.
            if (_efin == null)
            {
                _actDestroy(this.transform);
                return;
            }

            _eType = _efin.EffectEnum;

            if (_efin.posTarget == EffectTarget.me)
            {
                if (ep._sender == null)
                {
                    _actDestroy(this.transform);
                    return;
                }

                // Skill effects sit at a fixed height of 2 under the anchor's x/z; other effects
                // take the anchor's full position and keep its y as their base height.
                if(_isSkill)
                {
                    _fcY=2f;
                    this.transform.position = new Vector3(_sender.position.x, _fcY, _sender.position.z);
                }
                else
                {
                    _fcY = _sender.position.y;
                    this.transform.position = _sender.position;
                }
            }
            else
            {
                if (_target == null)
                {
                    _actDestroy(this.transform);
                    return;
                }
                   if(_isSkill)
                {
                    _fcY=2f;
                    this.transform.position = new Vector3(_target.position.x, _fcY, _target.position.z);
                }
                else
                {
                 _fcY = ep._target[ep._itarget].position.y;
                    this.transform.position = ep._target[ep._itarget].position;
                }
                
            }

            // Direction is set through transform.right, so the effect's local x axis points the
            // chosen way; for sender2target with the sender at (0,0,0) and the target at (3,0,4),
            // x points along (3,0,4).
            switch (_efin.direction)
            {
                case  EffectRotate.right:
                    this.transform.right = Vector3.right;
                    break;
                case EffectRotate.left:
                    this.transform.right = -Vector3.right;
                    break;
                case EffectRotate.sender:
                    // A stored v3Sender direction takes priority over the sender's current facing.
                    if (ep.v3Sender == null)
                    {
                        this.transform.right = ep._sender.right;
                    }
                    else
                    {
                        this.transform.right = (Vector3)ep.v3Sender;
                    }
                    break;
                case EffectRotate.target:
                    if (_target == null)
                    {
                        this.transform.right = -_sender.right;
                    }
                    else
                    {
                        this.transform.right = _target.right;
                    }
                    break;
                case EffectRotate.sender2target:
                    if (_target == null)
                    {
                        this.transform.right = _sender.right;
                    }
                    else
                    {
                        this.transform.right = _target.position - _sender.position;
                    }
                    break;
                case EffectRotate.target2sender:
                    if (_target == null)
                    {
                        this.transform.right = -_sender.right;
                    }
                    else
                    {
                        this.transform.right = _sender.position - _target.position;
                    }
                    break;
                // previous and previousAgainst reuse, or reverse, the direction the prior effect
                // left in v3LastEffect.
                case EffectRotate.previous:
                    this.transform.right = ep.v3LastEffect;
                    break;
                case EffectRotate.previousAgainst:
                    this.transform.right = -ep.v3LastEffect;
                    break;
            }

            switch(_eType)
            {
                case EffectEnum.Parabola:
                _fH = _efin.parabolicHigh;
                _fT = _efin.triggerTime[0];
                _fcY = 2f;
                    _v3Aim = new Vector3(_target.position.x, 0, _target.position.z);
                    _v3Temp = new Vector3(transform.position.x, 0, transform.position.z);
                    // Only ground distance counts here; 10 units with triggerTime[0] = 0.5 gives
                    // 20 units per second, while with triIsSpeed set, triggerTime[0] = 5 is a
                    // speed and gives a 2 second flight.
                    _fS = Vector3.Distance(_v3Temp, _v3Aim);
                    // The 0.1 floor keeps the derived speed finite when the configured time is
                    // zero or negative.
                    if (_fT <= 0)
                    {
                        _fT = 0.1f;
                    }

                     if (_efin.triIsSpeed )
                    {
                        _fSpeed = _efin.triggerTime[0];
                        _fT = _fS / _fSpeed;
                    }
                    else
                    {
                        _fSpeed = _fS / _fT;
                    }

                    _fY = 0;

                    // Seeds the previous position used to face along the arc on the first frame.
                    _v3Last = transform.position;

                    _actRun =TrackParabolic;
                    break;

                case EffectEnum.StraightLine:

                _fT = _efin.triggerTime[0];

                // Straight flights use full 3D positions, so height differences count toward the
                // distance.
                _v3Aim =_target.position;
                _v3Temp = transform.position;
                _fS = Vector3.Distance(_v3Temp, _v3Aim);
                if (_fT <= 0)
                {
                    _fT = 0.1f;
                }
                if (_efin.triIsSpeed) 
                {
                _fSpeed = _efin.triggerTime[0];
                _fT = _fS / _fSpeed;
                }
                else
                {
                  _fSpeed = _fS / _fT;
                }              
                _actRun = TrackStraigh;
                    break;
                   
                case EffectEnum.LinkLine:

                if (_sender == null || _target == null)
                {
                    _actDestroy(this.transform);
                    return;
                }
                    _lr = GetComponentInChildren<LineRenderer>();
                    // A LineRenderer found on a direct child replaces the one from
                    // GetComponentInChildren; if no child has one, that one is kept.
                    foreach (Transform item in this.transform)
                    {
                        if (item !=null )
                        {
                            var childLine = item.GetComponent<LineRenderer>();
                            if (childLine != null)
                            {
                                _lr = childLine;
                                break;
                            }
                        }
                    }

                    if (_lr == null)
                    {
                     _actDestroy(this.transform);
                    return;   
                    }

                    _lrp[0] = _sender.position;
                    _lrp[1] = _target.position;

                    _lr.SetPositions(_lrp);
                _fcY = 2f;
                // The object is moved to the origin with no rotation so that the link points
                // LinkLine computes relative to transform.position match world x/z.
                transform.position = Vector3.zero;
                    transform.eulerAngles = Vector3.zero;
                    _actRun = LinkLine;
                    // Links and standing effects show at once, while flights wait for their
                    // tracker's second call.
                    PlayShow();
                    break;
                default:
                    _actRun = TrackNo;
                    PlayShow();
                    break;
            }
        }

        /// <summary>
        /// Runs whichever tracker the last completed EffectParse selected; before any parse it is
        /// null and nothing happens.
        /// </summary>
        protected void Update()
        {
            if (_actRun != null)
            {
                _actRun();
            }
        }

        /// <summary>
        /// Tracker for effects that stay in place or follow their anchor: it fires triggers by
        /// elapsed time and ends after endTime.
        /// </summary>
        protected void TrackNo()
        {
             fstep = Time.deltaTime;

            if (!_tried)
            {
                _triTime += fstep;
                // With no trigger times, NextEffect fires on the first frame. Otherwise each entry
                // is a time since parse, so triggerTime {0.2, 0.5} fires at 0.2 s and again at 0.5
                // s, and the _triedI < Count check keeps the index inside the list.
                if (_efin.triggerTime.Count == 0)
                {
                    _tried = true;
                    NextEffect();
                }
                else if (_triedI < _efin.triggerTime.Count && _triTime >= _efin.triggerTime[_triedI])
                {
                    _triedI++;

                    NextEffect();

                    if (_triedI > _efin.triggerTime.Count)
                    {
                        _tried = true;
                    }
                }

            }

            //跟随
            if (_efin.follow)
            {
                // Following copies only the anchor's x/z each frame and keeps _fcY as the height;
                // a destroyed anchor ends the effect.
                if (_efin.posTarget == EffectTarget.me)
                {
                    if (_sender == null)
                    {
                        PlayHide();
                        _actDestroy(this.transform);
                        return;
                    }
                    transform.position = new Vector3(_sender.position.x, _fcY,_sender.position.z);
                }
                else
                {
                    if (_target == null)
                    {
                        _actDestroy(this.transform);
                        return;
                    }
                    transform.position = new Vector3(_target.position.x,_fcY,_target.position.z);
                }
            }

            // Unlike the flight and link trackers, this end check does not wait for the triggers
            // to finish.
            _endTime += fstep;
            if (_endTime >= _efin.endTime)
            {
                _endTime = 0;
                PlayHide();
                _actDestroy(this.transform);
            }
                
        }

        /// <summary>
        /// Parabolic flight: it moves on the ground plane at constant speed, lifts the effect along
        /// an arc, and triggers once on arrival.
        /// </summary>
        protected void TrackParabolic()
        {
            // When start and aim coincide this branch never runs, so the effect triggers at once
            // and PlayShow is not called here.
            if (_v3Temp != _v3Aim)
            {

                if (_showi < 3)
                {
                    _showi++;
                    if (_showi == 2)
                    {
                        PlayShow();
                    }
                }
                _v3Temp = Vector3.MoveTowards(_v3Temp, _v3Aim, Time.deltaTime * _fSpeed);
                // u measures how far the remaining distance is from the midpoint, scaled so that u
                // = 1 at both ends and 0 halfway.
                _fY = Mathf.Abs(Vector3.Distance(_v3Temp, _v3Aim) - _fS / 2) / _fS * 2;
                // Height = _fH·(1 − u²) + _fcY, peaking at the midpoint; with _fS = 10, _fH = 4
                // and _fcY = 2, a remaining distance of 5 gives 6, 2.5 gives 5, and 0 or 10 gives
                // 2.
                _fY = _fH - _fY * _fY * _fH + _fcY;
                transform.position = new Vector3(_v3Temp.x, _fY, _v3Temp.z);
                // Facing follows the movement since the last frame, so the effect tips up and then
                // down along the arc.
                transform.right = transform.position - _v3Last;
                _v3Last = transform.position;
            }
            else
            {
                // On arrival the effect drops to base height and triggers once.
                transform.position = new Vector3(_v3Temp.x, _fcY, _v3Temp.z);
                if (!_tried)
                {
                    _tried = true;
                    NextEffect();
                }
            }

            // The end timer also runs during flight, but the object is released only after the
            // trigger has fired.
            _endTime += Time.deltaTime;
            if (_tried && _endTime >= _efin.endTime)
            {
                _actDestroy(this.transform);
            }
        }

        /// <summary>
        /// Straight flight: the effect appears on the second call, travels at constant speed and
        /// triggers once on arrival.
        /// </summary>
        protected void TrackStraigh()
        {
            if (_showi < 3)
            {
                _showi++;
                if (_showi == 2)
                {
                    PlayShow();
                }
            }

            // MoveTowards does not overshoot, so _v3Temp reaches exactly _v3Aim and the equality
            // test ends the flight.
            if (_v3Temp != _v3Aim)
            {
                _v3Temp = Vector3.MoveTowards(_v3Temp, _v3Aim, Time.deltaTime * _fSpeed);
                transform.position = _v3Temp;
            }
            else
            {
                transform.position = _v3Temp;
                if (!_tried)
                {
                    _tried = true;
                    NextEffect();
                }
            }

            _endTime += Time.deltaTime;
            if (_tried && _endTime >= _efin.endTime)
            {
                _actDestroy(this.transform);
            }
        }

        /// <summary>
        /// Keeps a line between sender and target and fires triggers by elapsed time, as TrackNo
        /// does.
        /// </summary>
        protected void LinkLine()
        {

            if (_showi < 3)
            {
                _showi++;
                if (_showi == 2)
                {
                    PlayShow();
                }
            }

            // The link ends immediately when either endpoint is destroyed.
            if (_sender == null || _target == null)
            {
                _actDestroy(this.transform);
                return;
            }

            if (_lr != null)
            {
                // Points take _fcY as their height and are offset by transform.position, which
                // EffectParse set to zero.
                _lrp[0] = new Vector3(_sender.position.x - transform.position.x, _fcY, _sender.position.z - transform.position.z);
                _lrp[1] = new Vector3(_target.position.x - transform.position.x, _fcY, _target.position.z - transform.position.z);
                _lr.SetPosition(0,_lrp[0]);
                _lr.SetPosition(1,_lrp[1]);
            }

            fstep = Time.deltaTime;

            if (!_tried)
            {
                _triTime += fstep;
                if (_efin.triggerTime.Count == 0)
                {
                    _tried = true;
                    NextEffect();
                }
                else if (_triedI < _efin.triggerTime.Count && _triTime >= _efin.triggerTime[_triedI])
                {
                    _triedI++;

                    NextEffect();

                    // _tried is set after the last trigger time, and the end check below needs it
                    // before it releases the link.
                    if (_triedI >= _efin.triggerTime.Count)
                    {
                        _tried = true;
                    }
                }
            }

            _endTime += fstep;
            if (_tried && _endTime >= _efin.endTime)
            {
                _actDestroy(this.transform);
            }
        }

        //触发下一步操作
        public void NextEffect()
        {
            // Only the local counter changes here; ep itself is not modified, and the callback
            // receives the same EffectPar this run was parsed from.
            _istep++;
            if (_actTri != null)
            {
                _actTri(_ep);
            }
        }

        /// <summary>
        /// Only following and linking read _target each frame; flight aims were fixed at parse time
        /// and do not change.
        /// </summary>
        public void SetTarget(Transform tt)
        {
            _target = tt;
        }

        /// <summary>
        /// Declared with new, this method and PlayHide hide the base methods, so calls through an
        /// EffectFather reference skip the audio and child handling here. Resetting _endTime makes
        /// the end timer count from the moment of showing.
        /// </summary>
        public new void PlayShow()
        {
            _show = true;
            _endTime = 0;

            if (_as != null )
            {
                if (_as.clip != null)
                {
                     _as.loop = _soundLoop;
                        _as.Play();
                }               
            }

            if (goList != null)
            {

                //关闭时间列表不为空且时间列表和go列表数量相同   
                if (timeList.Count > 0 && timeList.Count ==goList.Count)
                {
                    // When timeList matches goList one for one, all children start hidden and
                    // child i appears after timeList[i] seconds, so {0, 0.3} shows the second
                    // child 0.3 s after the first. Otherwise every child is shown at once.
                    for(int i = 0 ; i < goList.Count ; i ++)
                    {
                         ShowOne(goList[i],false);
                    }

                        for(int i = 0 ; i < timeList.Count ; i++)
                    {
                            StartCoroutine(DelayFunc0(timeList[i] , i));
                    }
                }
                else
                {      
                    for(int i = 0 ; i < goList.Count ; i ++)
                    {
                         ShowOne(goList[i], true);
                    }
                 }
            }  
        }
 
        /// <summary>
        /// Randomising applies only when showing: the z rotation comes from rotaMin..rotaMax, and
        /// the local offset places the posY range on the z axis with y held at 0.
        /// </summary>
        private void ShowOne(GameObject go,bool sh)
        {
            
            if (sh)
            {
                //z轴随机旋转
                if (_efin != null)
                {
                     if (_efin.rotaRan)
                     {
                        go.transform.localEulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(_efin.rotaMin, _efin.rotaMax));
                     }

                    if (_efin.posRan)
                    {
                        go.transform.localPosition = new Vector3(UnityEngine.Random.Range(_efin.posXMin,_efin.posXMax),0,UnityEngine.Random.Range(_efin.posYMin,_efin.posYMax));
                    }
                }
            }

            go.SetActive(sh);

        }

        private IEnumerator<WaitForSeconds> DelayFunc0(float interval , int i)
        {
            yield return new WaitForSeconds(interval);

            // The index is checked again because goList may have changed size during the wait.
            if (i < goList.Count)
            {
                ShowOne(goList[i] , true );
            }
        }

        /// <summary>
        /// Audio stops only when a clip is set, which matches the condition PlayShow uses to play
        /// it.
        /// </summary>
        public new void PlayHide()
        {
            base.PlayHide();
            if (_as != null)
            {
                if (_as.clip != null )
                {
                     _as.Stop();
                }
            }
        }
    }
}
