/*
 * A publish/subscribe event type whose payload is a single string.
 */
using System.ComponentModel;
using Microsoft.Practices.Prism.PubSubEvents;

namespace Infrastructure
{
    [Description("Published by the menu when content is changing or changing back")]
    public class ChangingMainContentView : PubSubEvent<string>
    {
    }
   
}
