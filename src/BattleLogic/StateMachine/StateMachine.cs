/*
 * Keeps named states for one owner and runs an optional global state plus one current state. Each
 * Update runs the global state first, then the current one.
 */
using System.Collections.Generic;

namespace BattleLogic.StateMachine
{
    public class StateMachine<T>
    {
        private readonly T _owner;
        private State<T> _globalState;
        private readonly Dictionary<string, State<T>> _statesMap; 

        private StateMachine() { }

        public StateMachine(T owner)
        {
            _owner = owner;
            _statesMap = new Dictionary<string, State<T>>();
        }

        public State<T> CurState { get; private set; }

        public void SetGlobalState(State<T> state)
        {
            if (_globalState != null) _globalState.Exit();
            _globalState = state;
            if (_globalState != null) _globalState.Enter();
        }

        public void Register(string name, State<T> state)
        {
            state.Init(name, _owner);
            // Dictionary.Add throws on a duplicate name, so each name can be registered once.
            _statesMap.Add(name, state);
        }

        public void ChangeState(string stateName, string parentStateName = "")
        {
            // Unknown names, the state already running and moves the current state forbids are all
            // ignored silently; the first change has no current state and so skips those checks.
            if (!_statesMap.ContainsKey(stateName)) return;
            if (CurState != null)
            {
                if (CurState.Name.Equals(stateName) || !CurState.CanTransferTo(stateName)) return;
                CurState.Exit();
            }
            CurState = _statesMap[stateName];
            // The parent name is replaced on every change and is empty unless the caller gives
            // one.
            CurState.ParentStateName = parentStateName;
            CurState.Enter();
        }

        public void Update(float dt)
        {
            if (_globalState != null) _globalState.Update(dt);
            if (CurState != null) CurState.Update(dt);
        }
    }
}
