namespace PELNETEC.EvdaZa.UIAbstraction
        {
            /// <summary>
            /// Help bubble of the global rack view
            /// </summary>
            public interface IHelp
            {
            }
        }
