/*
 * Suggests a completion for typed text by returning the first entry in the given list that starts
 * with the prefix.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace MediaBase.Manager.AutoCompleteManager
{
    class AutoCompleteManager
    {
        private List<String> completeList;

        public AutoCompleteManager(List<String> completeList)
        {
            this.completeList = completeList;
        }

        public string getAutoComplete(String prefix)
        {
            // List order decides ties: with ["Matrix", "Mad Max"] and prefix "Ma", "Matrix" wins.
            // With no match, the prefix itself comes back unchanged.
            for (int i = 0; i < completeList.Count; i++)
            {
                string current = completeList[i];
                if (current.StartsWith(prefix))
                {
                    return current;
                }
            }
            return prefix;
        }
    }
}
