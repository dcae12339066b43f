using System;



namespace PELNETEC.EvdaZa.UIAbstraction
        {
            /// <summary>
            ///Type of a UI elements on sync with Layout elements
            /// </summary>
            public class UIElementIdentifier
            {
                /// <summary>
                /// Has no members, so instances can only be told apart by reference or by a derived
                /// type; the parameterless constructor is required for creation without arguments.
                /// </summary>
                public UIElementIdentifier() { }
            }
        }
