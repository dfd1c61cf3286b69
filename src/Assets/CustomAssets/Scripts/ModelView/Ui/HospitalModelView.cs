/*
 * Holds soldier lists for the hospital window: two protobuf RepeatedFields that can be reassigned,
 * and a readonly SelectList whose contents can change but whose reference cannot.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf.Collections;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
    public class HospitalModelView: WindowModelViewBase
    {
        public RepeatedField<ProtoArmsInfo> AllList = new RepeatedField<ProtoArmsInfo>();
        public RepeatedField<ProtoArmsInfo> WaitList = new RepeatedField<ProtoArmsInfo>();
        public readonly List<ProtoArmsInfo> SelectList = new List<ProtoArmsInfo>();
    }
}
