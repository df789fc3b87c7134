// Stand-in for Steamworks.NET's Callback<T> and CallResult<T>: handlers that the SteamManager's pump calls.
namespace Steamworks
{
    // A handler for every callback of type T, for as long as the program runs.
    public sealed class Callback<T> where T : struct
    {
        public delegate void DispatchDelegate(T param);

        private readonly DispatchDelegate func;

        private Callback(DispatchDelegate func)
        {
            this.func = func;
            SteamClient.Register(typeof(T), param => this.func((T)param));
        }

        public static Callback<T> Create(DispatchDelegate func)
        {
            return new Callback<T>(func);
        }
    }

    // A handler for the result of one API call, called once when the call completes.
    public sealed class CallResult<T> where T : struct
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);

        private APIDispatchDelegate func;
        private SteamAPICall_t call = SteamAPICall_t.Invalid;
        private bool waiting;

        public CallResult(APIDispatchDelegate func = null)
        {
            this.func = func;
        }

        public static CallResult<T> Create(APIDispatchDelegate func = null)
        {
            return new CallResult<T>(func);
        }

        // Waits for this call instead of the one set before.
        public void Set(SteamAPICall_t hAPICall, APIDispatchDelegate func = null)
        {
            if (func != null)
            {
                this.func = func;
            }
            call = hAPICall;
            if (!waiting && call != SteamAPICall_t.Invalid)
            {
                waiting = true;
                SteamClient.Await(Dispatch);
            }
        }

        // True when it has nothing more to wait for.
        private bool Dispatch()
        {
            if (call == SteamAPICall_t.Invalid)
            {
                waiting = false;
                return true;
            }
            if (!SteamClient.TakeResult(call, out object result, out bool failed))
            {
                return false;
            }
            call = SteamAPICall_t.Invalid;
            waiting = false;
            if (func != null)
            {
                func(result is T value ? value : default(T), failed || !(result is T));
            }
            return true;
        }
    }
}
