using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.Core.UI.Logic
{
    /// <summary>
    /// Lives on a panel's view: clones the template under the content for each runtime element.
    /// </summary>
    public class RuntimeElementsList : MonoBehaviour
    {
        [SerializeField] private RectTransform _template;
        [SerializeField] private Transform _content;

        private readonly List<RectTransform> _runtimeElements = new List<RectTransform>();

        public IReadOnlyList<RectTransform> RuntimeElements => _runtimeElements;

        public RectTransform AddRuntimeElement()
        {
            var element = Instantiate(_template, _content);
            element.gameObject.SetActive(true);
            _runtimeElements.Add(element);
            return element;
        }

        public void DestroyRuntimeElement(RectTransform p_element)
        {
            _runtimeElements.Remove(p_element);
            Destroy(p_element.gameObject);
        }
    }
}
