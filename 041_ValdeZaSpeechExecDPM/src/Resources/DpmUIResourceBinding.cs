/*
 * Markup binding that resolves its text against the DPM string resources. Without constructor text
 * it defers to the base class's ProvideValue. With text, it marks itself as a text block and
 * returns UseConverter applied to that text.
 */
using System;
using System.Resources;
using SpExec.Core.UI.Wpf.Helpers;

namespace ValdeZa.SpeechExec.DPM.Resources {
    public class DpmUIResourceBinding : UIResourceBindingBase {
        public DpmUIResourceBinding() {
            Text = null;
        }

        public DpmUIResourceBinding(string text) {
            IsTextBlock = true;
            Text = text;
        }

        public string Text { get; private set; }

        protected override void RegisterStringResourceManager() {
            AddTypeToResourceManagerMapping(DPMStrings.ResourceManager);
        }

        public override object ProvideValue(IServiceProvider serviceProvider) {
            if (Text == null) {
                return base.ProvideValue(serviceProvider);
            }
            else {
                return UseConverter(Text);
            }
        }
    }
}
