// The parts share process-wide state (appSettings keys, WCF hosts, AppDomains): their tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
