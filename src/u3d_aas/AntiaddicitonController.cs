using AntiaddicitonStystem.Ui;
using UnityEngine;
using LitJson;
using UnityEngine.Android;

public delegate void CallBack(JsonData data);


namespace AntiaddicitonStystem
{
    public enum AgeType
    {
        Ageless8 = 00,
        AgeGreate8Less16 = 01,
        AgeGreate16Less18 = 02,
        AgeGreate18 = 03,
    }
}
