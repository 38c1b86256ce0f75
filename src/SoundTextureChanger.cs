/*
 * At Start and on each ChangeTexture call, the global StaticVariables.soundOff flag is turned into
 * an AudioListener volume of 0 or 1 and into the matching button texture.
 */
using System;
using UnityEngine;
public class SoundTextureChanger : MonoBehaviour
{
	public Texture _soundOFF;
	public Texture _soundON;
	public GUITexture _target;
	private void Start()
	{
		// Convert.ToInt32 maps true to 1 and false to 0, so sound enabled gives full volume.
		AudioListener.volume = Convert.ToInt32(!StaticVariables.soundOff);
		ChangeTexture();
	}
	public void ChangeTexture()
	{
		if (_target != null)
		{
			if (!StaticVariables.soundOff)
			{
				// While sound is on, the button shows the _soundOFF texture.
				_target.texture = _soundOFF;
			}
			else
			{
				_target.texture = _soundON;
			}
			// This assignment sits inside the null check, so with no _target, only Start applies
			// the volume.
			AudioListener.volume = Convert.ToInt32(!StaticVariables.soundOff);
		}
	}
}
