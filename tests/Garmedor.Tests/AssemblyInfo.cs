// The host runs the app in one process-wide Xamarin.Forms (one application, main thread and device folder),
// so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
