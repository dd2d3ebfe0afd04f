/*
 * Plain-text notification that sets PreventStack and counts as a duplicate of any other
 * NonRepeatingNotification, subclasses included, that has equal Text and SubText.
 */
using UnityEngine;

namespace ElleLia.VF.Notification.Logic
{
    public class NonRepeatingNotification : DefaultNotification
    {
        public override bool PreventStack => true;

        public NonRepeatingNotification(string p_text) : base(p_text)
        {
        }

        public NonRepeatingNotification(string p_text, string p_subText) : base(p_text, p_subText)
        {
        }

        public NonRepeatingNotification(string p_text, Sprite p_icon) : base(p_text, p_icon)
        {
        }

        public NonRepeatingNotification(string p_text, string p_subText, Sprite p_icon) : base(p_text, p_subText, p_icon)
        {
        }

        public override bool MergeWithOther(INotification p_notification)
        {
            if (!(p_notification is NonRepeatingNotification notification))
            {
                return false;
            }

            // The icon is not compared, so two notifications with the same texts but different
            // icons still merge. Two null subtexts count as equal.
            return Text == notification.Text && SubText == notification.SubText;
        }
    }
}
