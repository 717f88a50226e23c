/*
 * Event data holding two booleans, Visible and IsRelation, both filled by the constructor and
 * publicly settable afterwards.
 */
using System;

namespace ValbeRio.Data.EventArgsDef
{
    public class ErdDeleteButtonArgs : EventArgs
	{
		public bool Visible { get; set; }
        public bool IsRelation { get; set; }


        public ErdDeleteButtonArgs(bool visible, bool isRelation)
		{
			Visible = visible;
            IsRelation = isRelation;
		}
	}
}
