<?xml version="1.0" encoding="UTF-8"?>
<!--
	Готовит схематрон, извлечённый из XSD (ExtractSchFromXSD.xsl), к сборке ISO-шаблонами:
	объявляет префикс usch, подключает функции usch (uschFunctions.xsl, его подставляет
	UschSchematronValidatorResolver) и переводит usch:error в текст проверки вида
	"путь | сообщение", который UschSchematronValidator делит на тег и описание.
-->
<xsl:stylesheet version="1.0"
	xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
	xmlns:sch="http://purl.oclc.org/dsdl/schematron"
	xmlns:usch="http://vendor.example/schematron-extensions"
	exclude-result-prefixes="usch">

	<xsl:template match="@*|node()">
		<xsl:copy>
			<xsl:apply-templates select="@*|node()"/>
		</xsl:copy>
	</xsl:template>

	<xsl:template match="sch:schema">
		<xsl:copy>
			<xsl:apply-templates select="@*"/>
			<sch:ns prefix="usch" uri="http://vendor.example/schematron-extensions"/>
			<xsl:apply-templates select="node()"/>
			<xsl:element name="xsl:include" namespace="http://www.w3.org/1999/XSL/Transform">
				<xsl:attribute name="href">uschFunctions.xsl</xsl:attribute>
			</xsl:element>
		</xsl:copy>
	</xsl:template>

	<xsl:template match="usch:error">
		<xsl:value-of select="@path"/>
		<xsl:text> | </xsl:text>
		<xsl:apply-templates/>
	</xsl:template>

	<xsl:template match="usch:value-of">
		<sch:value-of select="{@select}"/>
	</xsl:template>
</xsl:stylesheet>
