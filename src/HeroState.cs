/// <summary>
/// Hero movement states for running, crawling and hanging, with RUN as zero.
/// </summary>
public enum HeroState {
    RUN,
    CRAWL,
    HANG
}
