/*
 * Instance wrapper around DsComponentCreationUtils.CreateComponent: both overloads pass the owning
 * collection and the component's XML element straight through, one naming the component by Type
 * and the other by a class name string.
 */
using System;
using System.Xml.Linq;
using Brarimex.Design.Component.Base;
using Brarimex.Design.Container;
using Brarimex.Design.Utility;

namespace Brarimex.Design.Component
{
    public class DsComponentFactory
    {
        public DsComponent Create(DsCollection collection, Type type, XElement elem)
        {
            return DsComponentCreationUtils.CreateComponent(collection, type, elem);
        }

        public DsComponent Create(DsCollection collection, String className, XElement elem)
        {
            return DsComponentCreationUtils.CreateComponent(collection, className, elem);
        }
    }
}
