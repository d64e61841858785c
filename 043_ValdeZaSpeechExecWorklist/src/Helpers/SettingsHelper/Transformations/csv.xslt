<?xml version="1.0" encoding="utf-8"?>
<!-- DSSettings as CSV: one line per setting (group; ID; label; author value; transcriptionist value). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8"/>
  <xsl:template match="/">
    <xsl:text>Group;ID;Text;Author;Transcriptionist&#13;&#10;</xsl:text>
    <xsl:for-each select="//Setting">
      <xsl:value-of select="../Name"/>;<xsl:value-of select="ID"/>;"<xsl:value-of select="translate(Text, '&#13;&#10;&quot;', '  ')"/>";<xsl:value-of select="ValueAuthor"/>;<xsl:value-of select="ValueTranscriptionist"/>
      <xsl:text>&#13;&#10;</xsl:text>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
