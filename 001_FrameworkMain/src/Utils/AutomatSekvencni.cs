using System.Collections.Generic;

namespace Utils
{
    /// <summary>
    /// step - Parametr obalovaný, 
    /// infoText - Parametr obalovaný, 
    /// buttons - Parametr obalovaný, 
    /// buttonsToSteps - Parametr neobalovaný
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class OneStepBase<T>
    {
        /// <summary>
        /// A button mapped to default(T) counts as "no target" and only advances one step, so a
        /// step whose value equals default(T) cannot be reached by a button.
        /// </summary>
        public T step = default (T);
        //--
        public string[] buttons = null;
        public string infoText = null;
        public object tag = null;
        //--
        public Dictionary<string, T> buttonsToSteps = null;
    }
    /// <summary>
    /// Tento automat zpracovává posloupnost kroků v různých směrech tak aby se kroky neopakovaly.
    /// Kroky jsou zpracovány až do finální pozice, a každý krok má k sobě své nastavené parametry.e
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SekvencniAutomat<T>
    {
        /// <summary>
        /// Tyto objekty nejsou součástí tohoto objektu, ale je nutnmé je sem dodat nějak nastavit aby automat pracoval korektně.
        /// </summary>
        public object tag = null; public delegate bool Compare(T t1, T t2); public Compare findStep = null;
        /// <summary>
        /// owner receives the automat's tag field.
        /// </summary>
        public delegate void DelegateStep(object owner, OneStepBase<T> t);
        public DelegateStep hasButtons = null;
        public DelegateStep hasInfoText = null;
        //---------
        /// <summary>
        /// Řídící data, -1 znamená neplatnost
        /// </summary>
        public int stepActual = -1;
        public int stepWithButtons = -1;
        public int stepWithInfoText = -1;
        /// <summary>
        /// Kroky, jejich parametry, reakce tlačítek a hledaný krok
        /// </summary>
        public List<OneStepBase<T>> steps = null;
        /// <summary>
        /// Keeps steps. The next FindNextStep without a button target moves to index 0.
        /// </summary>
        public void Reset()
        {
            stepActual = -1;
            stepWithButtons = -1;
            stepWithInfoText = -1;
        }
        /// <summary>
        /// Poté co přijde povel z tlačítka nebo textBoxu, tak se tento povel posílá do této metody.
        /// </summary>
        /// <param name="buttonStr"></param>
        /// <returns></returns>
        public bool FindNextStep(string buttonStr)
        {
            T toFindStep = default(T);

            // Vyhledej co dál --------
            if (stepWithButtons >= 0 && buttonStr != null)
            {
                try
                {
                    // The lookup uses the last step that had buttons, not stepActual. An unknown
                    // buttonStr ends up as default(T) and becomes a plain advance.
                    toFindStep = steps[stepWithButtons].buttonsToSteps[buttonStr];
                }
                catch
                {
                    toFindStep = default(T);
                }
            }
            //---------

            // Po chybě z předešlého hledání se zkooumá další krok  -----
            if (EqualityComparer<T>.Default.Equals(toFindStep, default(T)))
            {
                // At the last step, the advance leaves stepActual unchanged and reports false.
                if (stepActual < steps.Count - 1)
                    stepActual++;
                else
                    return false;
            }
            else   //---------
            {
                // Postuj od aktuálního směrem dál  ----------
                while (stepActual < steps.Count)
                { 
                    if (findStep == null) 
                    {
                        if (steps[stepActual].step.Equals(toFindStep))
                            break;
                    }
                    else
                    {
                        if (findStep(steps[stepActual].step, toFindStep))
                            break;
                    }
                    stepActual++;
                }
                //-------

                // Výstupní test pokud se nic nenašlo ---
                if (stepActual > steps.Count-1)
                    return false;
                //----
            }
            //----------
            

            // Stav další -------------
            if (steps[stepActual].infoText != null)
            {
                // Recorded even when no hasInfoText handler is set.
                stepWithInfoText = stepActual;
                if (hasInfoText != null)
                    hasInfoText(tag, steps[stepActual]);
            }

            // Without a hasButtons handler, stepWithButtons never moves, so button lookups stay
            // disabled.
            if (steps[stepActual].buttons != null && hasButtons != null)
            {
                stepWithButtons = stepActual;
                hasButtons(tag, steps[stepActual]);
            }
            //-----------------

            return true;
        }
    }

}
