// Stand-in for FlexLib (a radio maker's SDK, not served here). The files only import the namespace.
namespace FlexLib { }
