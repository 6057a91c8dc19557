/*
 * Holds a fixed piece of JavaScript and returns it unchanged as its command, with no layer lookup
 * or escaping.
 */
using System;

namespace FluentPDF.Action.Javascript.Commands
{
    public class JavaScriptTextCommand : IJavaScriptCommand
    {
        private readonly string textCommand;

        public JavaScriptTextCommand(string textCommand)
        {
            this.textCommand = textCommand;
        }

        public string GetCommand()
        {
            return textCommand;
        }
        
        public bool LayerPageArrayUsed()
        {
            return false;
        }
    }
}
