/*
 * Exposes design-time services by looking them up in a Spring application container that
 * Initialize stores. Each property resolves its object again on every access, so Initialize must
 * run before any property or GetObject is used.
 */
using System;
using System.Collections.Generic;

internal class DesignAppContext : global::Brarimex.Design.DsAppContext
{
    private global::Spring.Context.IApplicationContext applicationContext;

    #region DsAppContext Members 

    public override global::Brarimex.Design.Container.DsCollection DsCollection
    {
        get
        {
            // The as cast yields null rather than throwing when the named object has another type.
            return applicationContext.GetObject(StringDecoder.Decode("{L|PSSZ\\KVPQ")) as global::Brarimex.Design.Container.DsCollection;
        }
    }

    public override global::Brarimex.Task.Data.TsDataManager TsDataManager
    {
        get
        {
            return applicationContext.GetObject(StringDecoder.Decode("")) as global::Brarimex.Task.Data.TsDataManager;
        }
    }

    public override global::System.Collections.Generic.Dictionary<global::System.String, global::System.String> ComponentParameter
    {
        get { return this.componentParameter; }
    }

    public override object GetObject(string name)
    {
        return applicationContext.GetObject(name);
    }

    #endregion

    #region IDsAppContext Members

    public void Initialize(global::Spring.Context.IApplicationContext context)
    {
        applicationContext = context;
    }
   #endregion

    /// <summary>
    /// Created empty for each instance and handed out directly, so callers fill and read this same
    /// dictionary.
    /// </summary>
    private global::System.Collections.Generic.Dictionary<global::System.String, global::System.String> componentParameter = new global::System.Collections.Generic.Dictionary<global::System.String, global::System.String>();

    public DesignAppContext() : base()
    {
    }
}
