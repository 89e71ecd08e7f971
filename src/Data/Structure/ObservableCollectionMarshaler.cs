/*
 * Runs add, remove and clear on an ObservableCollection through the dispatcher captured at
 * construction, so collections bound to the UI can be changed from worker threads. Each method
 * makes the change directly when already on that dispatcher's thread. Otherwise it hands the
 * change to Dispatcher.Invoke, which blocks the caller until the change has run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Collections.ObjectModel;

namespace MediaBase.Data.Structure {
    public class ObservableCollectionMarshaler {
        public Dispatcher Dispatcher { get; set; }
        public ObservableCollectionMarshaler(){
            // CurrentDispatcher belongs to the constructing thread, so an instance must be created
            // on the thread that owns the bound collections; on a thread without a dispatcher, a
            // new one is created for it.
            Dispatcher = Dispatcher.CurrentDispatcher;
        }

        public void AddItem<t>(ObservableCollection<t> oc, t item){
            if (Dispatcher.CheckAccess()) // CheckAccess returns true if you're on the dispatcher thread
            {
                oc.Add(item);
            }
            else {                
                Dispatcher.Invoke(
                    new Action<t>((g) => {
                    oc.Add(g);                    
                }), System.Windows.Threading.DispatcherPriority.Normal, item);               
            }
        }

        public void RemoveItem<t>(ObservableCollection<t> oc, t item) {
            if (Dispatcher.CheckAccess()) // CheckAccess returns true if you're on the dispatcher thread
            {
                oc.Remove(item);
            }
            else 
            {
                Dispatcher.Invoke(
                    new Action<t>((g) => {
                    oc.Remove(g);
                }), System.Windows.Threading.DispatcherPriority.Normal, item);
            }
        }
        public void Clear<t>(ObservableCollection<t> oc) {
            if (Dispatcher.CheckAccess()) // CheckAccess returns true if you're on the dispatcher thread
            {
                oc.Clear();
            }
            else 
            {
                Dispatcher.Invoke(
                    new System.Action(() => {
                    oc.Clear();
                }), System.Windows.Threading.DispatcherPriority.Normal);
            }
        }
    }

}
