/*
 * Base for one state of a StateMachine, holding its name, owner, allowed next states, and parent
 * and sub-state names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleLogic.StateMachine
{
    public abstract class State<T>
    {
        protected string _parentStateName;
        protected string _subStateName;
        protected T _owner;

        public List<string> TransferableStates;
        public Action<T> StateEnent;

        public string ParentStateName
        {
            set { _parentStateName = value; }
        }

        public string Name { get; protected set; }

        internal void Init(string name, T owner)
        {
            // Subscribes OnStateEvent each time Init runs, so raising StateEnent reaches the
            // state's own handler.
            StateEnent += OnStateEvent;
            Name = name;
            _owner = owner;
        }

        public virtual bool CanTransferTo(string stateName)
        {
            // A "*" entry allows a move to any state; TransferableStates must be set before this
            // is called.
            if (TransferableStates.Contains("*")) return true;
            return TransferableStates.Contains(stateName);
        }

        public abstract void Enter();

        public abstract void Update(float dt);

        public abstract void Exit();

        public abstract void OnStateEvent(T sender);

        protected virtual bool EnterSubState()
        {
            return false;
        }

        protected virtual bool ExitToParentState()
        {
            return false;
        }
    }
}
