// Stands in for Acr.UserDialogs' PromptConfig, PromptResult, InputType, ActionSheetConfig and ActionSheetOption:
// what a prompt or an action sheet shows, and what the user answered.
using System;
using System.Collections.Generic;

namespace Acr.UserDialogs
{
    public enum InputType
    {
        Default
    }

    public class PromptConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Text { get; set; }
        public string Placeholder { get; set; }
        public string OkText { get; set; } = "OK";
        public string CancelText { get; set; } = "Cancel";
        public bool IsCancellable { get; set; } = true;
        public int? MaxLength { get; set; }
        public InputType InputType { get; set; }

        public PromptConfig SetTitle(string title) { Title = title; return this; }
        public PromptConfig SetOkText(string text) { OkText = text; return this; }
        public PromptConfig SetCancelText(string text) { CancelText = text; return this; }
        public PromptConfig SetCancellable(bool cancellable) { IsCancellable = cancellable; return this; }
        public PromptConfig SetMaxLength(int maxLength) { MaxLength = maxLength; return this; }
        public PromptConfig SetInputMode(InputType inputType) { InputType = inputType; return this; }
    }

    public class PromptResult
    {
        public PromptResult(bool ok, string text)
        {
            Ok = ok;
            Text = text;
        }

        public bool Ok { get; }
        public string Text { get; }
        public string Value => Text;
    }

    public class ActionSheetOption
    {
        public ActionSheetOption(string text, Action action = null, string icon = null)
        {
            Text = text;
            Action = action;
            ItemIcon = icon;
        }

        public string Text { get; }
        public Action Action { get; }
        public string ItemIcon { get; }
    }

    public class ActionSheetConfig
    {
        public string Title { get; set; }
        public ActionSheetOption Cancel { get; set; }
        public IList<ActionSheetOption> Options { get; } = new List<ActionSheetOption>();

        public ActionSheetConfig SetTitle(string title) { Title = title; return this; }

        public ActionSheetConfig SetCancel(string text = null, Action action = null, string icon = null)
        {
            Cancel = new ActionSheetOption(text ?? "Cancel", action, icon);
            return this;
        }

        public ActionSheetConfig Add(string text, Action action = null, string icon = null)
        {
            Options.Add(new ActionSheetOption(text, action, icon));
            return this;
        }
    }
}
