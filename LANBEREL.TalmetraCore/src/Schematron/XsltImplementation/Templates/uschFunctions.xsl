<?xml version="1.0" encoding="UTF-8"?>
<!--
	Функции usch, доступные в проверках схематрона. {{FILE_NAME}} при загрузке заменяется
	на ИдФайл проверяемого документа (UschSchematronValidatorResolver).
-->
<xsl:stylesheet version="1.0"
	xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
	xmlns:msxsl="urn:schemas-microsoft-com:xslt"
	xmlns:usch="http://vendor.example/schematron-extensions">

	<msxsl:script language="C#" implements-prefix="usch">
		public string getFileName()
		{
			return @"{{FILE_NAME}}";
		}
	</msxsl:script>
</xsl:stylesheet>
