using UnityEngine;

/// <summary>
/// Base screen; subclasses build and cache the element tree in view.
/// </summary>
public class View : MonoBehaviour {
    protected DFElement view;

    public View() {
    }

    // Use this for initialization
    void Start() {
    }

    /// <summary>
    /// Hides the tree on the screen and drops it, so the next GetView builds it again.
    /// </summary>
    public virtual void Remove() {
        if (view != null) {
            view.Show(false);
        }
        view = null;
    }

    public virtual DFElement GetView() {
        return view;
    }
}
