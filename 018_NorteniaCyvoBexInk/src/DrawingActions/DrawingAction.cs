/*
 * Turns serialized action text back into an action object: the first character picks the action
 * type, and the rest goes to that type's string constructor.
 */
using System;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.CyvoBex.Ink.DrawingActions
{
    public class DrawingAction
    {
        public static IDrawingAction Deserialize(string serializedDrawingAction)
        {
            // An empty string throws IndexOutOfRangeException here, before the switch is reached.
            var actionType = serializedDrawingAction[0];
            var serializedData = serializedDrawingAction.Substring(1);

            switch (actionType)
            {
                case '+':
                    return new AddStroke(serializedData);
                case '-':
                    return new RemoveStroke(serializedData);
                case '^':
                    return new ReplaceStroke(serializedData);
                case 'X':
                    return new ClearAllStrokes();
                default:
                    throw new ArgumentException(String.Format("'{0}' is not a serialized drawing action.",
                                                              serializedDrawingAction));
            }
        }
    }
}
