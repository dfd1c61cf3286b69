/*
 * Shows and hides a list of effect GameObjects. PlayShow hides them all and then reveals each one
 * after its own delay when timeList has one entry per object; otherwise it shows them all at once.
 * PlayHide stops pending reveals before hiding, so a late coroutine cannot switch an object back
 * on. PlayShow0 shows every object without touching _show or the coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Effect
{
    public class EffectFather : MonoBehaviour, EffectInterface
    {//EffectBase playeffectshow整体特效显示的调用
        public bool _show;
        public List<GameObject> goList=new List<GameObject>();
        public List<float> timeList = new List<float>();
        public void PlayShow()
        {
            _show = true;

            if(goList != null)
            {
                // Delays apply only when both lists have the same non-zero length, and timeList[i]
                // belongs to goList[i].
                if(timeList.Count > 0 && timeList.Count == goList.Count)
                {
                    for(int i=0;i<goList.Count;i++)
                    {
                        goList[i].SetActive(false);
                    }
                    for(int i = 0; i < timeList.Count; i++)
                    {
                        StartCoroutine(DelayFunc0(timeList[i],i));
                    }
                }
                else
                {
                    for(int i = 0; i < goList.Count; i++)
                    {
                        goList[i].SetActive(true);
                    }
                }
            }
        }
        public void PlayHide()
        {
            _show = false;
            // Stopping the coroutines first cancels reveals still waiting from an earlier
            // PlayShow.
            StopAllCoroutines();

            if(goList != null && goList.Count>0)
            {
                for(int i = 0; i < goList.Count; i++)
                {
                    goList[i].SetActive(false);
                }
            }
        }
        public void PlayShow0()
        {
            if(goList != null && goList.Count > 0)
            {
                for(int i = 0; i < goList.Count; i++)
                {
                    goList[i].SetActive(true);
                }
            }
        }
        IEnumerator DelayFunc0(float interval,int i)
        {
            yield return new WaitForSeconds(interval);
            // The index is checked again after the wait because goList may have shrunk in the
            // meantime.
            if(i < goList.Count)
            {
                goList[i].SetActive(true);
            }
        }
    }
}
