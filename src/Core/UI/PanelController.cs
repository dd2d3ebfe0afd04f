using UnityEngine;
using Zenject;

namespace ElleLia.Core.UI.Logic
{
    public struct PanelControllerBaseData
    {
        public DiContainer Container;
        public GameObject View;
    }

    /// <summary>
    /// Logic of one panel: shown and hidden through the activation calls, and called each frame
    /// through OnUpdate.
    /// </summary>
    public abstract class PanelController
    {
        private readonly GameObject _view;

        protected PanelController(ref PanelControllerBaseData p_baseData)
        {
            _view = p_baseData.View;
        }

        public virtual void ActivationLogic()
        {
            _view.SetActive(true);
        }

        public virtual void DeactivationLogic()
        {
            _view.SetActive(false);
        }

        public virtual void OnUpdate()
        {
        }
    }

    public abstract class PanelControllerSchemeSO : ScriptableObject
    {
        public abstract PanelController CreatePanelController(ref PanelControllerBaseData p_baseData);
    }
}
