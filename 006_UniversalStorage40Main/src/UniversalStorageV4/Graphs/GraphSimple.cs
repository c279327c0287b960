/*
 * Holds a GraphSimple class whose constructor and Simple method both have empty bodies.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

using UniversalStorageV4.Main;

namespace UniversalStorageV4.Graphs
{
    public class GraphSimple
    {
        public GraphSimple()
        {

        }


        /// <summary>
        /// Neither argument is read, so a call has no effect.
        /// </summary>
        public void Simple(StorageMain storage, string dlgHeaderText)
        {

        }

    }

}
