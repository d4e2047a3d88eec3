/*
 * Passes a mute flag to every registered observer, in registration order. FirstCheck mutes when
 * the saved SoundButton is 0, which is also what it reads when nothing was saved, and
 * RemoveObserver drops all observers.
 */
using UnityEngine;
using System.Collections.Generic;

//声音设置，通知所有观察者
public class AudioSubject : MonoBehaviour, Subject
{
    private List<Observer> observers = new List<Observer>();

    public void RegisterObserver(Observer ob)
    {
        observers.Add(ob);
    }

    public void RemoveObserver()
    {
        observers.Clear();
    }

    //true为关闭声音
    public void NotifyObserver(bool state)
    {
        foreach (Observer ob in observers)
        {
            ob.ChangeState(state);
        }
    }

    //开局时按保存的设置通知
    public void FirstCheck()
    {
        NotifyObserver(PlayerPrefs.GetInt("SoundButton") == 0);
    }
}
