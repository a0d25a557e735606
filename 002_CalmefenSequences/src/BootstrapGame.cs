/*
 * Empty singleton component that takes all its behaviour from SingletonObject<BootstrapGame>.
 */
using UnityEngine;
using PlayerPrefs=UnityEngine.PlayerPrefs;

public class BootstrapGame : SingletonObject<BootstrapGame>
{
}
