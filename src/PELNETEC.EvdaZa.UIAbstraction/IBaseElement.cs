namespace PELNETEC.EvdaZa.UIAbstraction
        {
            /// <summary>
            /// Common base for UI items that can show an error state, shared by cables and racks.
            /// </summary>
            public interface IBaseElement
            {
                
                /// <summary>
                /// IsError will set when BackEnd is sending error status 
                /// </summary>
                bool IsError { get; set; }

            }
        }
