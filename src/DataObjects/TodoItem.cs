/*
 * Table row holding a text and a completion flag.
 */
using Microsoft.WindowsAzure.Mobile.Service;

namespace eyeofdroneService.DataObjects
{
    public class TodoItem : EntityData
    {
        public string Text { get; set; }

        public bool Complete { get; set; }
    }
}
