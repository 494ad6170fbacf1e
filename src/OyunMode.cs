public enum OyunMode
{
    Showcase,
    Competitive,
    Surf,
    Own,
    Casual = Own // menude secilen harita, GameManager'da Own olarak okunur
}
