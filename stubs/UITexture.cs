// Stand-in for the UI kit's texture widget: a behaviour that holds the texture it shows.
using UnityEngine;

public class UITexture : Behaviour {
    public Texture mainTexture;
}
