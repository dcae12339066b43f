namespace PELNETEC.EvdaZa.UIAbstraction
        {
            /// <summary>
            /// Indicator shown while a request is in progress
            /// </summary>
            public interface IWaitIndicator
            {
                void Start();
                void Stop();
            }
        }
