/*
 * Declares a callback that receives one completed result of type R.
 */
namespace Com.Google.Android.Gms.Common.Api
{
	public interface ResultCallback<R>
		where R : global::Com.Google.Android.Gms.Common.Api.Result
	{
		void onResult(R result);
	}
}
