/*
 * Observer pattern: a Subject registers observers and pushes a bool state to them through
 * ChangeState.
 */
using UnityEngine;

    public interface Observer
    {
        void ChangeState(bool state);
    }
    internal interface Subject
    {
        void RegisterObserver(Observer ob);
        void RemoveObserver();
        void NotifyObserver(bool state);
    }
