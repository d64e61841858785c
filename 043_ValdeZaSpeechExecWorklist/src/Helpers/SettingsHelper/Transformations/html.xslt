<?xml version="1.0" encoding="utf-8"?>
<!-- DSSettings as an HTML table: one row per setting (group, ID, label, author value, transcriptionist value). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/">
    <html><body><table border="1">
      <tr><th>Group</th><th>ID</th><th>Text</th><th>Author</th><th>Transcriptionist</th></tr>
      <xsl:for-each select="//Setting">
        <tr><td><xsl:value-of select="../Name"/></td><td><xsl:value-of select="ID"/></td><td><xsl:value-of select="Text"/></td><td><xsl:value-of select="ValueAuthor"/></td><td><xsl:value-of select="ValueTranscriptionist"/></td></tr>
      </xsl:for-each>
    </table></body></html>
  </xsl:template>
</xsl:stylesheet>
